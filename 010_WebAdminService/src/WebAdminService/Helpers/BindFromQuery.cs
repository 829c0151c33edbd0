/*
 * Defines a parameter attribute that binds like FromQuery and also carries a model property name,
 * empty by default.
 */
using Microsoft.AspNetCore.Mvc;
using System;

namespace WebAdminService.Helpers
{
    [AttributeUsage(AttributeTargets.Parameter)]
    public class BindFromQueryAttribute : FromQueryAttribute
    {
        public string ModelPropertyName { get; set; }
        public BindFromQueryAttribute(string modelPropertyName = "")
        {
            ModelPropertyName = modelPropertyName;
        }
    }
}
