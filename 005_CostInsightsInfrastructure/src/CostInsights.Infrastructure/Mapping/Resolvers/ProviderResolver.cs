using AutoMapper;
using CostInsights.Domain.Aggregates.HistoricDBAggregate;
using CostInsights.Domain.DTOs;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.Extensions.Logging;

namespace CostInsights.Infrastructure.Mapping.Resolvers;

/// <summary>
/// AutoMapper converter that turns a stored Provider into a ProviderDto with its four credential
/// fields decrypted.
/// </summary>
public class ProviderResolver : ITypeConverter<Provider, ProviderDto>
{
	private readonly IProviderDecryptionRepository _providerDecryptionRepository;
	private readonly ILogger<ProviderResolver> _logger;

	public ProviderResolver(
		IProviderDecryptionRepository providerDecryptionRepository,
		ILogger<ProviderResolver> logger)
	{
		_providerDecryptionRepository = providerDecryptionRepository;
		_logger = logger;
	}

	/// <summary>
	/// Converts a Provider object to a ProviderDto object.
	/// </summary>
	/// <param name="source">The Provider object to convert.</param>
	/// <param name="destination">This paramenter is not part of the ProjectTo method.</param>
	/// <param name="context">This parameter is the ResolutionContext.</param>
	/// <returns>Returns a ProviderDto object.</returns>
	public ProviderDto Convert(Provider source, ProviderDto destination, ResolutionContext context)
	{
		if (source == null)
		{
			_logger.LogWarning("No provider given!");
			// A null source maps to a null DTO instead of throwing, so callers must check the
			// result.
			return default!;
		}

		// Decrypt the provider data
		var tenantId = _providerDecryptionRepository.DecryptData(source.Id, source.TenantId).DecryptedData;
		// Every field is decrypted with source.Id passed alongside its stored value.
		var subscriptionId = _providerDecryptionRepository.DecryptData(source.Id, source.SubscriptionId).DecryptedData;
		var clientId = _providerDecryptionRepository.DecryptData(source.Id, source.ClientId).DecryptedData;
		var clientSecret = _providerDecryptionRepository.DecryptData(source.Id, source.ClientSecret).DecryptedData;


		// The order follows the ProviderDto constructor: clientId and clientSecret come before
		// subscriptionId, not in the order decrypted above.
		return new ProviderDto(
			source.Id,
			source.Name,
			source.Type,
			tenantId,
			clientId,
			clientSecret,
			subscriptionId);
	}
}
