/*
 * Starts template operations on EC2 and returns without waiting for them to complete, because
 * TemplateControlPoller checks for completion. An instance becomes a template when an image is
 * created from it and its ID is stored on the instance under the template tag. The reverse reads
 * that tag, records the image's EBS snapshot IDs, removes the tag, deregisters the image and
 * deletes the snapshots. Cloning builds a RunInstances request from the template instance's launch
 * data, the image's block devices and caller overrides, then stores the new instance ID in
 * CloneInfo. Guest snapshot creation and removal do nothing.
 */
using VDIBackend.AWSEC2.Models;
using VDIBackend.Exceptions;
using VDIBackend.TemplateControls;

namespace VDIBackend.AWSEC2.TemplateControls;

/// <summary>
/// Implements ITemplateControl.
/// </summary>
internal class TemplateControl : ITemplateControl<CloneInfo, TemplateInfo, ImageInfo>
{
    /// <summary>
    /// This tag key marks an instance as a template. Its value is the ID of the image created from
    /// that instance, and the poller reads the same key.
    /// </summary>
    private readonly string m_TemplateTagName;
    private readonly Amazon.EC2.IAmazonEC2 m_EC2Facade;
    /// <summary>
    /// Captured once and passed to every EC2 call that this instance makes.
    /// </summary>
    private readonly CancellationToken m_CancellationToken;

    /// <summary>
    /// Creates a new instance of TemplateControl with the specified parameters.
    /// </summary>
    /// <param name="templateTagName">The template tag name.</param>
    /// <param name="ec2Facade">The EC2 API interface.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    internal TemplateControl(string templateTagName, Amazon.EC2.IAmazonEC2 ec2Facade, CancellationToken cancellationToken)
    {
        m_TemplateTagName = templateTagName;
        m_EC2Facade = ec2Facade;
        m_CancellationToken = cancellationToken;
    }

    async Task ITemplateControl<CloneInfo, TemplateInfo, ImageInfo>.CloneTemplateToGuest(string templateID, string guestName, CloneInfo cloneInfo)
    {
        var launchTemplateData = await GetLaunchTemplateData(templateID);
        // The launch data comes from the template instance itself, and its image ID selects the
        // image whose block device mappings are used below.
        var request = launchTemplateData.CreateRunInstanceRequest(templateID, m_TemplateTagName, cloneInfo.SubnetID);
        var image = await GetImage(request.ImageId);

        // Block devices come from the image, not from the launch data, and are then adjusted with
        // the caller's settings. If the image has no mappings, the request gets null here.
        request.BlockDeviceMappings = image.BlockDeviceMappings?.Customize(cloneInfo.BlockDevices);
        // An empty or null override keeps the template's instance type.
        request.InstanceType = CustomizeInstanceType(request.InstanceType, cloneInfo.InstanceType);
        // The clone is named by setting or replacing its Name tag, which may already come from the
        // template's tag specifications.
        request.TagSpecifications = AddGuestTag(request.TagSpecifications, "Name", guestName);

        var response = await m_EC2Facade.RunInstancesAsync(request, m_CancellationToken);
        // The ID is stored in cloneInfo, where IsCloneTemplateToGuestFinished later reads it. Any
        // result other than exactly one instance with a non-empty ID throws instead.
        cloneInfo.GuestID = GetCloneID(templateID, guestName, response?.Reservation?.Instances);
    }

    async Task ITemplateControl<CloneInfo, TemplateInfo, ImageInfo>.ConvertGuestToTemplate(string guestID, TemplateInfo templateInfo)
    {
        // The template tag is written only after CreateImage returns an image ID, so a tagged
        // instance always points at an image. The poller waits for the tag and then for that image
        // to leave the pending state.
        var imageID = await CreateImage(guestID, templateInfo.TemplateName);
        await CreateTag(guestID, m_TemplateTagName, imageID);
    }

    async Task ITemplateControl<CloneInfo, TemplateInfo, ImageInfo>.ConvertTemplateToGuest(string templateID)
    {
        // This throws TemplateException if the instance has no tags, lacks the template tag, or
        // the tag value is empty, so an instance that is not a template is left untouched.
        var imageID = await GetTagValue(templateID, m_TemplateTagName);
        // Snapshot IDs are read before anything is removed, because they come from the image's
        // block device mappings.
        var snapshots = await GetImageSnapshots(imageID);

        // The tag is removed first. IsConvertTemplateToGuestFinished reports completion as soon as
        // the tag is gone, even while the image and snapshots are still being removed.
        await DeleteTag(templateID, m_TemplateTagName);
        await DeregisterImage(imageID);
        await DeleteSnapshots(snapshots);
    }

    async Task ITemplateControl<CloneInfo, TemplateInfo, ImageInfo>.CreateGuestSnapshot(ImageInfo imageInfo)
    {
        await Task.CompletedTask;
    }

    async Task ITemplateControl<CloneInfo, TemplateInfo, ImageInfo>.DestroyGuestSnapshot(ImageInfo imageInfo)
    {
        await Task.CompletedTask;
    }

    private async Task<string> CreateImage(string guestID, string templateName)
    {
        var request = new Amazon.EC2.Model.CreateImageRequest()
        {
            InstanceId = guestID,
            Name = templateName
        };
        var response = await m_EC2Facade.CreateImageAsync(request, m_CancellationToken);
        // CreateImage returns as soon as the image is registered, so the image can still be
        // pending at this point.
        return response.ImageId;
    }

    private async Task CreateTag(string guestID, string tagName, string tagValue)
    {
        var request = new Amazon.EC2.Model.CreateTagsRequest()
        {
            Resources = [guestID],
            Tags =
            [
                new Amazon.EC2.Model.Tag()
                {
                    Key = tagName,
                    Value = tagValue
                }
            ]
        };
        await m_EC2Facade.CreateTagsAsync(request, m_CancellationToken);
    }

    private async Task DeleteSnapshot(string snapshotID)
    {
        var request = new Amazon.EC2.Model.DeleteSnapshotRequest()
        {
            SnapshotId = snapshotID
        };
        await m_EC2Facade.DeleteSnapshotAsync(request, m_CancellationToken);
    }

    private async Task DeleteSnapshots(IReadOnlyCollection<string> snapshots)
    {
        // Each snapshot is deleted separately, so one failure does not stop the rest. Only
        // AmazonEC2Exception is caught, so other exceptions such as cancellation still propagate.
        foreach (var snapshotID in snapshots)
        {
            try
            {
                await DeleteSnapshot(snapshotID);
            }
            catch (Amazon.EC2.AmazonEC2Exception)
            {
                // Failures to delete individual snapshots are ignored.
            }
        }
    }

    private async Task DeleteTag(string templateID, string tagName)
    {
        // The tag is given without a Value, which makes EC2 DeleteTags remove the key whatever its
        // value is.
        var request = new Amazon.EC2.Model.DeleteTagsRequest()
        {
            Resources = [templateID],
            Tags =
            [
                new Amazon.EC2.Model.Tag()
                {
                    Key = tagName
                }
            ]
        };
        await m_EC2Facade.DeleteTagsAsync(request, m_CancellationToken);
    }

    private async Task DeregisterImage(string imageID)
    {
        var request = new Amazon.EC2.Model.DeregisterImageRequest()
        {
            ImageId = imageID
        };
        await m_EC2Facade.DeregisterImageAsync(request, m_CancellationToken);
    }

    private async Task<Amazon.EC2.Model.Image> GetImage(string imageID)
    {
        var request = new Amazon.EC2.Model.DescribeImagesRequest()
        {
            ImageIds = [imageID]
        };
        var response = await m_EC2Facade.DescribeImagesAsync(request, m_CancellationToken);
        // The lookup must yield exactly one image with the requested ID. Having none, several, or
        // a different ID each throws TemplateException with its own message.
        if (response.Images == null || response.Images.Count == 0)
        {
            throw new TemplateException($"Template image \"{imageID}\" was not found");
        }
        if (response.Images.Count != 1)
        {
            throw new TemplateException($"Query for template image \"{imageID}\" returned {response.Images.Count} images");
        }
        var image = response.Images[0];
        if (image.ImageId != imageID)
        {
            throw new TemplateException($"Query for template image \"{imageID}\" returned unexpected image \"{image.ImageId}\"");
        }
        return image;
    }

    private async Task<IReadOnlyCollection<string>> GetImageSnapshots(string imageID)
    {
        var image = await GetImage(imageID);
        var snapshots = new List<string>();
        if (image.BlockDeviceMappings == null)
        {
            return snapshots;
        }
        // Collects the snapshot ID of each mapping that FilterEbs returns. An image with no
        // mappings yields an empty list, and DeleteSnapshots then does nothing.
        foreach (var bdi in image.BlockDeviceMappings.FilterEbs())
        {
            snapshots.Add(bdi.Ebs.SnapshotId);
        }
        return snapshots;
    }

    private async Task<Amazon.EC2.Model.ResponseLaunchTemplateData> GetLaunchTemplateData(string templateID)
    {
        var request = new Amazon.EC2.Model.GetLaunchTemplateDataRequest()
        {
            InstanceId = templateID
        };
        var response = await m_EC2Facade.GetLaunchTemplateDataAsync(request, m_CancellationToken);
        return response.LaunchTemplateData;
    }

    private async Task<string> GetTagValue(string templateID, string tagName)
    {
        var tags = await GetTags(templateID);
        if (tags == null)
        {
            throw new TemplateException($"Template \"{templateID}\" has no tags");
        }
        // FindIndex takes the first tag with a matching key.
        var tagIndex = tags.FindIndex(x => x.Key == tagName);
        if (tagIndex < 0)
        {
            throw new TemplateException($"Template \"{templateID}\" has missing tag \"{tagName}\"");
        }
        var tag = tags[tagIndex];
        if (tag.Value == "")
        {
            throw new TemplateException($"Template \"{templateID}\" has empty tag \"{tagName}\"");
        }
        return tag.Value;
    }

    private async Task<List<Amazon.EC2.Model.TagDescription>> GetTags(string templateID)
    {
        var request = new Amazon.EC2.Model.DescribeTagsRequest()
        {
            Filters =
            [
                new Amazon.EC2.Model.Filter()
                {
                    // The resource-id filter limits the result to tags on this one resource. Null
                    // tags are passed through and handled by the caller.
                    Name = "resource-id",
                    Values = [templateID]
                }
            ]
        };
        var response = await m_EC2Facade.DescribeTagsAsync(request, m_CancellationToken);
        return response.Tags;
    }

    private static List<Amazon.EC2.Model.TagSpecification> AddGuestTag(List<Amazon.EC2.Model.TagSpecification>? tagSpecifications, string tagName, string tagValue)
    {
        // Create missing tag specifications parameter.
        if (tagSpecifications == null)
        {
            // The list, and any existing specification and tag, are changed in place and then
            // returned, so the request's own list is updated.
            tagSpecifications = [];
        }
        // Find or add tag specification for Instance resource.
        Amazon.EC2.Model.TagSpecification tagSpecification;
        var tagSpecificationIndex = tagSpecifications.FindIndex(x => x.ResourceType == Amazon.EC2.ResourceType.Instance);
        if (tagSpecificationIndex < 0)
        {
            tagSpecification = new()
            {
                ResourceType = Amazon.EC2.ResourceType.Instance,
                Tags = []
            };
            tagSpecifications.Add(tagSpecification);
        }
        else
        {
            // An existing Instance specification is reused so that tags copied from the template
            // are kept. For example, Name=template is changed to Name=guestName and no duplicate
            // key is added.
            tagSpecification = tagSpecifications[tagSpecificationIndex];
            if (tagSpecification.Tags == null)
            {
                tagSpecification.Tags = [];
            }
            // Find and update or add tag.
            var tagIndex = tagSpecification.Tags.FindIndex(x => x.Key == tagName);
            if (tagIndex >= 0)
            {
                tagSpecification.Tags[tagIndex].Value = tagValue;
                return tagSpecifications;
            }
        }
        // This is reached for a newly created Instance specification, or for an existing one that
        // does not yet have this key.
        tagSpecification.Tags.Add(new()
        {
            Key = tagName,
            Value = tagValue
        });
        return tagSpecifications;
    }

    private static Amazon.EC2.InstanceType CustomizeInstanceType(Amazon.EC2.InstanceType defaultInstanceType, string? customInstanceType)
    {
        // Null and empty strings both fail this test, because a null length is not greater than 0.
        if (customInstanceType?.Length > 0)
        {
            // The string is converted to an InstanceType through the SDK constant's implicit
            // conversion.
            return customInstanceType;
        }
        else
        {
            return defaultInstanceType;
        }
    }

    /// <summary>
    /// RunInstances is asked for one instance, so any count other than 1 is treated as an error,
    /// not as partial success.
    /// </summary>
    private static string GetCloneID(string templateID, string guestName, IReadOnlyList<Amazon.EC2.Model.Instance>? instances)
    {
        if (instances == null)
        {
            throw new TemplateException($"Clone \"{guestName}\" from template \"{templateID}\" was not found");
        }
        if (instances.Count != 1)
        {
            throw new TemplateException($"Clone \"{guestName}\" from template \"{templateID}\" created {instances.Count} guests");
        }
        var id = instances[0].InstanceId;
        if (id == "")
        {
            throw new TemplateException($"Clone \"{guestName}\" from template \"{templateID}\" has an empty id");
        }
        return id;
    }
}
