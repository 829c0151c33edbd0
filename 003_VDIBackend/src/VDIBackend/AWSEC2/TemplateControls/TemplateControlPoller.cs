/*
 * Tells callers whether each operation started by TemplateControl has completed. A false result
 * means the caller should poll again. A clone is done once EC2 can describe its instance ID, and
 * an instance not being found yet only counts as not done. A guest-to-template conversion is done
 * once the template tag exists and its image is no longer pending. The reverse is done once the
 * tag is gone. Responses that contradict the expected single result throw TemplateException
 * instead of returning.
 */
using VDIBackend.AWSEC2.Models;
using VDIBackend.Exceptions;
using VDIBackend.TemplateControls;

namespace VDIBackend.AWSEC2.TemplateControls;

/// <summary>
/// Implements ITemplateControlPoller.
/// </summary>
internal class TemplateControlPoller : ITemplateControlPoller<CloneInfo, TemplateInfo>
{
    /// <summary>
    /// Must be the same key TemplateControl uses, because the presence of the tag is what these
    /// checks test.
    /// </summary>
    private readonly string m_TemplateTagName;
    private readonly Amazon.EC2.IAmazonEC2 m_EC2Facade;
    private readonly CancellationToken m_CancellationToken;

    /// <summary>
    /// Creates a new instance of TemplateControlPoller with the specified parameters.
    /// </summary>
    /// <param name="templateTagName">The template tag name.</param>
    /// <param name="ec2Facade">The EC2 API interface.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    internal TemplateControlPoller(string templateTagName, Amazon.EC2.IAmazonEC2 ec2Facade, CancellationToken cancellationToken)
    {
        m_TemplateTagName = templateTagName;
        m_EC2Facade = ec2Facade;
        m_CancellationToken = cancellationToken;
    }

    /// <summary>
    /// This relies on CloneTemplateToGuest having set cloneInfo.GuestID, and an empty ID throws
    /// instead of polling forever.
    /// </summary>
    async Task<bool> ITemplateControlPoller<CloneInfo, TemplateInfo>.IsCloneTemplateToGuestFinished(string guestName, CloneInfo cloneInfo)
    {
        if (cloneInfo.GuestID == "")
        {
            throw new TemplateException($"Clone \"{guestName}\" has an empty id");
        }

        var request = new Amazon.EC2.Model.DescribeInstancesRequest()
        {
            InstanceIds = [cloneInfo.GuestID]
        };
        // Null, meaning EC2 reported the ID as not found, and an empty reservation list both mean
        // the instance is not visible yet.
        var response = await TryDescribeInstances(request);
        if (response?.Reservations == null || response.Reservations.Count == 0)
        {
            return false;
        }
        // The ID query must return exactly one reservation holding exactly one instance with the
        // same ID. Anything else throws.
        if (response.Reservations.Count != 1)
        {
            throw new TemplateException($"Query for clone \"{guestName}\" ({cloneInfo.GuestID}) returned {response.Reservations.Count} reservations");
        }
        if (response.Reservations[0].Instances.Count != 1)
        {
            throw new TemplateException($"Query for clone \"{guestName}\" ({cloneInfo.GuestID}) returned {response.Reservations[0].Instances.Count} instances");
        }
        var instanceId = response.Reservations[0].Instances[0].InstanceId;
        if (instanceId != cloneInfo.GuestID)
        {
            throw new TemplateException($"Query for clone \"{guestName}\" ({cloneInfo.GuestID}) returned an unexpected instance ({instanceId})");
        }
        return true;
    }

    async Task<bool> ITemplateControlPoller<CloneInfo, TemplateInfo>.IsConvertGuestToTemplateFinished(string id, TemplateInfo templateInfo)
    {
        var tags = await GetTags(id);
        // No tags, or no template tag yet, means TemplateControl has not written the tag, so
        // polling continues.
        if (tags == null)
        {
            return false;
        }
        var tagIndex = tags.FindIndex(x => x.Key == m_TemplateTagName);
        if (tagIndex < 0)
        {
            return false;
        }
        var imageID = tags[tagIndex].Value;
        // An empty image ID throws, because no image could ever be found to finish the poll.
        if (imageID == "")
        {
            throw new TemplateException($"Template \"{id}\" has empty \"{m_TemplateTagName}\" tag value");
        }
        return await IsImageFinished(imageID);
    }

    async Task<bool> ITemplateControlPoller<CloneInfo, TemplateInfo>.IsConvertTemplateToGuestFinished(string id)
    {
        // This is the reverse of the check above. Once the template tag is absent, the conversion
        // counts as finished, even if image and snapshot cleanup is still running.
        var tags = await GetTags(id);
        if (tags == null)
        {
            return true;
        }
        var tagIndex = tags.FindIndex(x => x.Key == m_TemplateTagName);
        if (tagIndex < 0)
        {
            return true;
        }
        return false;
    }

    private async Task<bool> IsImageFinished(string imageID)
    {
        var request = new Amazon.EC2.Model.DescribeImagesRequest()
        {
            ImageIds = [imageID]
        };
        var response = await m_EC2Facade.DescribeImagesAsync(request, m_CancellationToken);
        // An image that is not listed yet counts as unfinished, not as an error.
        if (response.Images == null || response.Images.Count == 0)
        {
            return false;
        }
        if (response.Images.Count > 1)
        {
            throw new TemplateException($"Query for template image \"{imageID}\" returned {response.Images.Count} results");
        }
        var image = response.Images[0];
        if (image.ImageId != imageID)
        {
            throw new TemplateException($"Query for template image \"{imageID}\" returned unexpected image \"{image.ImageId}\"");
        }
        // Only Pending means still working. Any other state returns true, whether it is available
        // or failed.
        if (image.State == Amazon.EC2.ImageState.Pending)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// This repeats TemplateControl's resource-id tag lookup, so both classes see the same tags.
    /// </summary>
    private async Task<List<Amazon.EC2.Model.TagDescription>> GetTags(string templateID)
    {
        var request = new Amazon.EC2.Model.DescribeTagsRequest()
        {
            Filters =
            [
                new Amazon.EC2.Model.Filter()
                {
                    Name = "resource-id",
                    Values = [templateID]
                }
            ]
        };
        var response = await m_EC2Facade.DescribeTagsAsync(request, m_CancellationToken);
        return response.Tags;
    }

    /// <summary>
    /// Converts one expected error into a null result, so the caller can treat it like an empty
    /// response.
    /// </summary>
    private async Task<Amazon.EC2.Model.DescribeInstancesResponse?> TryDescribeInstances(Amazon.EC2.Model.DescribeInstancesRequest request)
    {
        try
        {
            return await m_EC2Facade.DescribeInstancesAsync(request, m_CancellationToken);
        }
        catch (Amazon.EC2.AmazonEC2Exception e)
        {
            // The exception is just used to poll, and is not an error.
            if (e.ErrorCode == "InvalidInstanceID.NotFound")
            {
                // Only this error code maps to null. Every other EC2 error is rethrown with
                // `throw;`, which keeps its stack trace.
                return null;
            }
            throw;
        }
    }
}
