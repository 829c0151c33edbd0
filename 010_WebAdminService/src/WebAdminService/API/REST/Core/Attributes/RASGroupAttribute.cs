namespace WebAdminService.API.REST.Core.Attributes;

/// <summary>
/// Attribute for controller with custom group; used in the generation script while generating tables of content for separate RAS REST API documentation, e.g., Admin, Client.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public sealed class RASGroupControllerAttribute : Attribute {
    /// <summary>
    /// GroupName is the first argument alone, with no subgroup.
    /// </summary>
    public readonly string GroupName;
    public readonly string DisplayName;
    public RASGroupControllerAttribute(string defaultGroup, string subGroup) {
        this.GroupName = defaultGroup;
        // "//" separates the parts, since group names already contain "/". For example,
        // "4-Policies/Assignments/Criteria" and "0-Basic Operations" give
        // "4-Policies/Assignments/Criteria//0-Basic Operations".
        this.DisplayName = defaultGroup + "//" + subGroup; 
    }
}

/// <summary>
/// Attribute for controller operation with custom group;  used in the generation script while generating tables of content for separate RAS REST API documentation, e.g., Admin, Client.
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
public sealed class RASGroupOperationAttribute : Attribute {
    public readonly string OperationGroupName;
    public RASGroupOperationAttribute(string OperationName) {
        OperationGroupName = OperationName;
    }
}
