/*
 * One chart point of cost on a date; the date serializes as yyyy-MM-dd, with no time.
 */
using CostInsights.Domain.Helpers.JsonSerializationHelpers;
using System.Text.Json.Serialization;
using System;

namespace CostInsights.Domain.DTOs.HostPools
{
    public class DataPlotPointDto
    {
        [JsonConverter(typeof(StandardDateTimeConverter))]
        public DateTime Date { get; set; }
        public decimal Cost { get; set; }
    }
}
