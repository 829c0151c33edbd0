/*
 * Problem details carrying the user limit; the attribute lets the converter read this subclass
 * back.
 */
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using RAS.KernelLib.CustomAttributes;

namespace RAS.KernelLib;

[ProblemDetailType("max-user-limit-reached")]
public class MaxUserLimitProblemDetails : ProblemDetails
{
        public int MaxUserLimit { get; set; }
}
