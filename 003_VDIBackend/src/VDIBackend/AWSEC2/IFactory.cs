/*
 * Creates the EC2 client from connection settings, and creates the cancellation-aware wait
 * delegate used by waiters.
 */
using System;
using System.Threading;
using Amazon.EC2;
using VDIBackend.AWSEC2.Models;

namespace VDIBackend.AWSEC2;

public interface IFactory
{
    IAmazonEC2 CreateEC2Facade(VDIConnectionSettings settings);
    Func<int, bool> CreateWaitForCancel(CancellationToken cancellationToken);
}
