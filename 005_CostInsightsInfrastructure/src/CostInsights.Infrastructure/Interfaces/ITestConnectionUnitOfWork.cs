/*
 * Runs an asynchronous connection test and returns an AssemblyName synchronously.
 */
using CostInsights.Domain.DTOs;

namespace CostInsights.Infrastructure.Interfaces
{
    public interface ITestConnectionUnitOfWork
    {
        Task<TestConnectionDto> TestConnection();
        System.Reflection.AssemblyName GetAssemblyInfo();
    }
}
