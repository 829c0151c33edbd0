/*
 * Shared System.Text.Json options for problem-details bodies: camelCase, indented, default values
 * omitted, with the custom converter.
 */
using RAS.KernelLib.JsonConverters;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;

namespace RAS.KernelLib.Serializer;

public class PVADJsonSerializer
{
    /// <summary>
    /// Each access builds new options and a new converter, which scans the assembly again for
    /// attributed types.
    /// </summary>
    public static JsonSerializerOptions PVADJsonSerializerOptions => new()
    {
        WriteIndented = true,
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        Converters = { new CustomProblemDetailsConverter<ProblemDetails>() },
       
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault
    };
    
}
