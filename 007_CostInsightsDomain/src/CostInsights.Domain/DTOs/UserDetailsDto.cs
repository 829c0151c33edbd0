/*
 * Identifies a user by site, username and farm GUID.
 */
using System;

namespace CostInsights.Domain.DTOs
{
    public class UserDetailsDto
    {
        public int SiteId { get; set; }
        public string Username { get; set; }
        public Guid FarmGUID { get; set; }
    }
}
