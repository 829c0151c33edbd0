/*
 * Exposes the permitted hours of each weekday but stores the opposite: a seven-entry list of
 * denied hour masks, which is the only persisted form. Each day getter inverts the stored mask
 * through InvertHP, and each setter inverts the new value again before storing it. GetIndex maps a
 * weekday to its list slot. Serialize reads or writes the whole list as a comma-separated enum
 * list under "HourPlan".
 */
using System;
using System.Collections.Generic;
using System.Xml;

using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.OutputModels
{
    public class PermittedHourPlan : RASBaseGenericObj
    {
        #region Private Interface
        private List<HourPlan> DeniedHourPlan
        {
            get;
            set;
        }
        #endregion

        #region Public Interface
        public HourPlan Sunday
        {
            get { return GetHP(WeekDays.Sunday); }
            internal set { SetHP(WeekDays.Sunday, value); }
        }
        public HourPlan Monday
        {
            get { return GetHP(WeekDays.Monday); }
            internal set { SetHP(WeekDays.Monday, value); }
        }
        public HourPlan Tuesday
        {
            get { return GetHP(WeekDays.Tuesday); }
            internal set { SetHP(WeekDays.Tuesday, value); }
        }
        public HourPlan Wednesday
        {
            get { return GetHP(WeekDays.Wednesday); }
            internal set { SetHP(WeekDays.Wednesday, value); }
        }
        public HourPlan Thursday
        {
            get { return GetHP(WeekDays.Thursday); }
            internal set { SetHP(WeekDays.Thursday, value); }
        }
        public HourPlan Friday
        {
            get { return GetHP(WeekDays.Friday); }
            internal set { SetHP(WeekDays.Friday, value); }
        }
        public HourPlan Saturday
        {
            get { return GetHP(WeekDays.Saturday); }
            internal set { SetHP(WeekDays.Saturday, value); }
        }
        public PermittedHourPlan() : base()
        {
            // Seven zero entries mean nothing is denied. Each day therefore reads as every defined
            // hour permitted until data is loaded, since InvertHP(0) gives the full mask.
            DeniedHourPlan = new List<HourPlan>();
            for (int i = 0; i < 7; i++)
                DeniedHourPlan.Add((HourPlan)0);
        }
        #endregion

        #region Helpers
        private HourPlan GetHP(WeekDays weekDay)
        {
            // The stored value is a denied mask, so it is inverted on the way out.
            return PermittedHourPlan.InvertHP(DeniedHourPlan[GetIndex(weekDay)]);
        }

        private void SetHP(WeekDays weekDay, HourPlan value)
        {
            // The permitted value given is inverted before storing, which keeps the list in denied
            // form.
            DeniedHourPlan[GetIndex(weekDay)] = PermittedHourPlan.InvertHP(value);
        }

        private int GetIndex(WeekDays weekDay)
        {
            // Slots run from Sunday = 0 to Saturday = 6, and the stored list order must follow
            // this mapping.
            switch (weekDay)
            {
                case WeekDays.Sunday:
                    return 0;
                case WeekDays.Monday:
                    return 1;
                case WeekDays.Tuesday:
                    return 2;
                case WeekDays.Wednesday:
                    return 3;
                case WeekDays.Thursday:
                    return 4;
                case WeekDays.Friday:
                    return 5;
                case WeekDays.Saturday:
                    return 6;
            }
            // Any WeekDays value that is not one of the seven named days throws here instead of
            // indexing the list.
            throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_PARAMATERS);
        }
        #endregion

        #region Internal Interface
        /// <summary>
        /// ORs together every defined HourPlan value to build the full mask, then clears the bits
        /// that are set in value. Example: if the defined flags were 1, 2 and 4 (full mask 7), an
        /// input of 2 yields 5. Inverting twice returns the input only when it uses defined bits
        /// alone; any undefined bits are dropped.
        /// </summary>
        internal static HourPlan InvertHP(HourPlan value)
        {
            HourPlan invertedValue = (HourPlan)0;
            foreach (var val in Enum.GetValues(typeof(HourPlan)))
                invertedValue |= (HourPlan)val;
            return (HourPlan)((uint)invertedValue & ~(uint)value);
        }
        #endregion

        #region RASObj
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The loaded list replaces the field. The day accessors index slots 0 to 6, so they
            // rely on the stored data holding seven entries.
            DeniedHourPlan = RASSerialize.ParseEnumCSVList(DeniedHourPlan, bLoad, ref parentNode, "HourPlan", ',');
        }

        internal override string GetObjectTableDesc()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
