/*
 * Adapts the synchronous IVDIService interface to a backend's asynchronous operations. Each
 * interface method does one of two things. Either it turns an object[,] of pairs into a dictionary
 * with PairsContainerParser and hands it to an abstract async method implemented by the derived
 * class, or it runs a query on the derived VDIOperation and converts the backend models into
 * interop lists. Every call blocks with Wait or Result, so backend failures surface wrapped in
 * AggregateException. Static helpers let derived classes read required or optional settings from
 * the dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VDIInteropServer.Middleware.Generic;

namespace VDIInteropServer.Middleware.Adapters
{
  using Constants;
  using Converters;
  using Models;
  using VDIBackend;
  using VDIBackend.Constants;
  using VDIBackend.Models;
  using GuestInfo = VDIBackend.Models.GuestInfo;
  using VpcInfo = VDIBackend.Models.VpcInfo;

  /// <summary>
  /// Derived classes supply connection handling, the clone, convert and snapshot operations, and
  /// the VDIOperation source, while the queries and guest control are shared here.
  /// </summary>
  public abstract class VDIService<TCloneInfo, TTemplateInfo, TGuestExtraInfo, TGuestOptions, TImageInfo> : IVDIService
  {
    // Interop server initialization and termination -----------------------------------------

    protected abstract Task Connect(IReadOnlyDictionary<string, object> settings);

    protected abstract void Disconnect();

    // Connecting to VDI ----------------------------------------------------------------------
    
    int IVDIService.Connect(object[,] settings)
    {
      // Wait blocks until the derived Connect finishes, and any failure is rethrown as
      // AggregateException, so 0 is returned only on success.
      IReadOnlyDictionary<string, object> settingsDictionary = PairsContainerParser.Parse(settings);
      Task result = Connect(settingsDictionary);
      result.Wait();
      return 0;
    }

    void IVDIService.Disconnect() => Disconnect();

    // Querying VDI Entities ------------------------------------------------------------------

    IGuestInfo IVDIService.GetGuestInfo(string id)
    {
      // Result blocks the caller until the backend query completes.
      var operation = VDIOperation.GuestInfoQuery.SelectSpecific(id);
      GuestInfo result = operation.Result;
      return result.Parse();
    }

    IVpcInfo IVDIService.GetTemplateVpcInfo(string id)
    {
      var operation = VDIOperation.VpcInfoQuery.SelectSpecific(id);
      VpcInfo result = operation.Result;
      return result.Parse();
    }

    string IVDIService.GetGuestExtraInfo(string id) => GetGuestExtraInfo(id);

    // Querying VDI Guest Lists ---------------------------------------------------------------

    IItemList<IGuestInfo> IVDIService.GetGuestList(uint filter, uint maxGuests)
    {
      // A zero limit is rejected before any backend call is made.
      if (maxGuests == 0)
        throw new ArgumentOutOfRangeException(nameof(maxGuests), "Invalid query for zero guests");
      // Maps the numeric filter argument onto the backend's GuestFilter type.
      VDIBackend.Models.GuestFilter guestFilter = Constants.GuestFilter.Convert(filter);
      var operation = VDIOperation.GuestInfoQuery.SelectAllFiltered(guestFilter, maxGuests);
      IReadOnlyCollection<GuestInfo> result = operation.Result;
      // The limit is passed to the backend and is also applied again in ConvertToGuestList, so the
      // returned list never exceeds maxGuests.
      return ConvertToGuestList(result, maxGuests);
    }

    // Querying VDI Location Lists ------------------------------------------------------------

    IItemList<IVDILocation> IVDIService.GetVDILocationList(uint filter)
    {
      VDILocationFlags locationFlags = VDILocationFilter.Convert(filter);
      var operation = VDIOperation.VDILocationQuery.SelectAllFiltered(locationFlags);
      IReadOnlyCollection<VDIBackend.Models.VDILocation> result = operation.Result;
      return ConvertToVDILocationList(result);
    }

    // Querying VDI subnet Lists ------------------------------------------------------------

    IItemList<IVDISubnet> IVDIService.GetVDISubnets(string vpcID)
    {
      var operation = VDIOperation.SubnetQuery.SelectAll(vpcID);
      IReadOnlyCollection<VDIBackend.Models.VDISubnet> result = operation.Result;
      return ConvertToSubnetList(result);
    }

    // Controlling Guests -------------------------------------------------------------

    void IVDIService.ControlGuest(string id, uint control, bool asynchronous, int timeoutMs)
    {
      // Waiting here only means the control request finished. An extra wait for the guest to reach
      // the result happens only for synchronous calls with a positive timeout; asynchronous calls,
      // or a timeout of 0 or less, return right away.
      var operation = VDIOperation.GuestOperation.ControlSpecific(id, control);
      operation.Wait();
      if (!asynchronous && timeoutMs > 0)
      {
        WaitForControlToFinish(id, control, timeoutMs);
      }
    }

    // Guest Maintenance -------------------------------------------------------------

    void IVDIService.CloneGuest(string id, string guestName, object[,] cloneInfo)
    {
      // Clone, convert and snapshot all follow one pattern: parse the pairs, run the derived async
      // method, and block until it ends.
      IReadOnlyDictionary<string, object> settingsDictionary = PairsContainerParser.Parse(cloneInfo);
      Task result = CloneGuest(id, guestName, settingsDictionary);
      result.Wait();
    }

    void IVDIService.ConvertGuest(string id, bool toTemplate, object[,] convertInfo)
    {
      IReadOnlyDictionary<string, object> settingsDictionary = PairsContainerParser.Parse(convertInfo);
      Task result = ConvertGuest(id, toTemplate, settingsDictionary);
      result.Wait();
    }

    void IVDIService.CreateGuestSnapshot(object[,] imageInfo)
    {
      IReadOnlyDictionary<string, object> settingsDictionary = PairsContainerParser.Parse(imageInfo);
      Task result = CreateGuestSnapshot(settingsDictionary);
      result.Wait();
    }

    void IVDIService.DestroyGuestSnapshot(object[,] imageInfo)
    {
      IReadOnlyDictionary<string, object> settingsDictionary = PairsContainerParser.Parse(imageInfo);
      Task result = DestroyGuestSnapshot(settingsDictionary);
      result.Wait();
    }

    // Control implementation ------------------------------------------------------------------

    private void WaitForControlToFinish(string id, uint control, int timeoutMs)
    {
      // The backend does the waiting itself, bounded by timeoutMs, and this method blocks until
      // that wait ends.
      var operation = VDIOperation.GuestOperation.WaitForSpecific(id, control, timeoutMs);
      operation.Wait();
    }

    // Derived interface -----------------------------------------------------------------

    protected abstract string GetGuestExtraInfo(string id);

    protected abstract Task CloneGuest(string id, string guestName, IReadOnlyDictionary<string, object> cloneInfo);

    protected abstract Task ConvertGuest(string id, bool toTemplate, IReadOnlyDictionary<string, object> convertInfo);

    protected abstract Task CreateGuestSnapshot(IReadOnlyDictionary<string, object> imageInfo);

    protected abstract Task DestroyGuestSnapshot(IReadOnlyDictionary<string, object> imageInfo);


    // Helper Methods -------------------------------------------------------------
    protected static T GetValue<T>(IReadOnlyDictionary<string, object> settings, string key)
    {
      // A missing key and a wrong type give different messages. A null value also fails the is-T
      // test and is reported as invalid. The catch handles only KeyNotFoundException, so the
      // type-mismatch InteropException passes through unchanged. For example, a boxed int 5 read
      // as string throws "does not have a valid System.String value".
      try
      {
        object value = settings[key];
        if (value is T value1)
          return value1;
        throw new InteropException($"Required {key} setting does not have a valid {typeof(T)} value");
      }
      catch (KeyNotFoundException)
      {
        throw new InteropException($"Required {key} setting is missing");
      }
    }

    protected static T TryGetValue<T>(IReadOnlyDictionary<string, object> settings, string key)
    {
      // A missing key and a wrong-typed value both return default(T), which is null for string, 0
      // for int and false for bool, so callers cannot tell the two cases apart.
      if (settings.TryGetValue(key,out object value) && value is T value1)
        return value1;
      return default(T);
    }

    /// <summary>
    /// Turns the null from TryGetValue into an empty string, so callers never get null.
    /// </summary>
    protected static string TryGetString(IReadOnlyDictionary<string, object> settings, string key) => TryGetValue<string>(settings, key) ?? string.Empty;
    

    // Result Conversions
    private static GuestList ConvertToGuestList(IReadOnlyCollection<GuestInfo> queryResult, uint maxGuests)
    {
      var guests = new List<IGuestInfo>();
      foreach (GuestInfo guestInfo in queryResult)
      {
        // Stops once maxGuests entries are collected; for example, 7 backend results with
        // maxGuests 5 give 5 guests.
        if(guests.Count >= maxGuests)
          break;
        guests.Add(guestInfo.Parse());
      }
      return new GuestList(guests);
    }

    private static VDILocationList ConvertToVDILocationList(IReadOnlyCollection<VDIBackend.Models.VDILocation> queryResult) 
    {
      var locations = new List<IVDILocation>();
      foreach (VDIBackend.Models.VDILocation locationInfo in queryResult)
      {
        // Only ID and Name are copied into the interop location model.
        locations.Add(new Models.VDILocation { ID = locationInfo.ID, Name = locationInfo.Name });
      }
      return new VDILocationList(locations);
    }

    private static VDISubnetList ConvertToSubnetList(IReadOnlyCollection<VDIBackend.Models.VDISubnet> queryResult)
    {
      var subnets = new List<IVDISubnet>();
      foreach (VDIBackend.Models.VDISubnet subnetInfo in queryResult)
      {
        // Copies four fields per subnet: ID, Name, AvailabilityZone and IPv4CidrBlock.
        subnets.Add(new Models.VDISubnet { 
          ID = subnetInfo.ID, 
          Name = subnetInfo.Name, 
          AvailabilityZone = subnetInfo.AvailabilityZone, 
          IPv4CidrBlock = subnetInfo.IPv4CidrBlock
        });
      }
      return new VDISubnetList(subnets);
    }


    /// <summary>
    /// Every query and guest control in this class goes through this property, which the derived
    /// class supplies.
    /// </summary>
    protected abstract IVDIOperation<TCloneInfo, TTemplateInfo, TGuestExtraInfo, TGuestOptions, TImageInfo> VDIOperation { get; }
  }
}
