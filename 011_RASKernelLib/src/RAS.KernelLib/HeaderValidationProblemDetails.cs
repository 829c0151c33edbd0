/*
 * Problem details holding the rejected header's name; the attribute string lets the converter read
 * this subclass back.
 */
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using RAS.KernelLib.CustomAttributes;

namespace RAS.KernelLib;

[ProblemDetailType("header-validation-error")] 
public class HeaderValidationProblemDetails : ProblemDetails
{
   public string HeaderName { get; set; }
   
}
