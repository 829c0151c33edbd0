/*
 * Members count from zero in declared order, so BOOLEAN is 0 and STRING is 4.
 */
namespace ReportingSSRS.WebServiceModels.Common
{
    public enum EnumRSParameterType : int
    {
        BOOLEAN,
        DATETIME,
        INTEGER,
        FLOAT,
        STRING,
    }
}
