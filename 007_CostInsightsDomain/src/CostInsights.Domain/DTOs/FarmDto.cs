/*
 * Farm record whose PublicKey is left out whenever the object is written through LogObject.
 */
using CostInsights.Domain.Attributes;

namespace CostInsights.Domain.DTOs
{
    public class FarmDto
    {
        public uint Id { get; set; }
        public uint TuxFarmId { get; set; }
        public string Name { get; set; }
        public uint Mode { get; set; }
        [DoNotLog]
        public string PublicKey { get; set; }
    }
}
