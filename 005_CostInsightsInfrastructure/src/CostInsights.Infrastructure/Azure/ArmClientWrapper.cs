/*
 * Extends the Azure Resource Manager client so that the credential and connection details it was
 * built with stay readable afterwards. The richest constructor derives the default subscription
 * and client options, including pinned API versions, from an AzureConnectionDetails. Getting the
 * default subscription turns an authentication failure into a logged error and a null result, so
 * callers must check for null.
 */
using Azure.Core;
using Azure.Identity;
using Azure.ResourceManager;
using CostInsights.Domain.DTOs;
using Microsoft.Extensions.Logging;

namespace CostInsights.Infrastructure.Azure;

public class ArmClientWrapper : ArmClient
{
	public AzureConnectionDetails AzureConnectionDetails { get; set; }

	public TokenCredential TokenCredential { get; set; }

	private ILogger Logger { get; set; }

	/// <summary>
	/// Leaves every property unset, Logger included; it exists so the type can be derived from
	/// without a real credential.
	/// </summary>
	protected ArmClientWrapper()
	{
	}

	public ArmClientWrapper(TokenCredential credential, ILogger<ArmClientWrapper> logger) : base(credential)
	{
		TokenCredential = credential;
		// Details built from empty strings, so SubscriptionId is "" rather than null.
		AzureConnectionDetails = new AzureConnectionDetails();
		Logger = logger;
	}

	public ArmClientWrapper(TokenCredential credential, string defaultSubscriptionId, ILogger<ArmClientWrapper> logger) : base(credential, defaultSubscriptionId)
	{
		TokenCredential = credential;
		AzureConnectionDetails = new AzureConnectionDetails
		{
			SubscriptionId = defaultSubscriptionId,
		};
		Logger = logger;
	}

	/// <summary>
	/// azureConnectionDetails must be non-null, because it is dereferenced in the base call before
	/// the body runs; its options carry the API version overrides.
	/// </summary>
	public ArmClientWrapper(
		TokenCredential credential,
		AzureConnectionDetails azureConnectionDetails,
		ILogger<ArmClientWrapper> logger) : base(credential: credential, defaultSubscriptionId: azureConnectionDetails.SubscriptionId, options: azureConnectionDetails.GetArmClientOptions())
	{
		TokenCredential = credential;
		AzureConnectionDetails = azureConnectionDetails;
		Logger = logger;
	}

	/// <summary>
	/// Only AuthenticationFailedException is caught; any other failure still propagates to the
	/// caller.
	/// </summary>
	public override async Task<global::Azure.ResourceManager.Resources.SubscriptionResource> GetDefaultSubscriptionAsync(CancellationToken cancellationToken = default)
	{
		try
		{
			return await base.GetDefaultSubscriptionAsync(cancellationToken);
		}
		catch (AuthenticationFailedException)
		{
			Logger.LogError("Authentication failed when trying to get the default subscription. Please check the provided credentials and ensure they have access to the subscription.");
			return null;
		}
	}
}
