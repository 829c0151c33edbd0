/*
 * Defines reporting, user-experience, cost-insights and performance settings as constants. Strings
 * prefixed P_E_ or P_K_ hold entry and section names, and P_D_ and P_V_ constants hold paired
 * values, choices and bounds. Many time values are products of 24, 60 and 60 or multiples of
 * ONE_WEEK_INSEC, which the file's own comments mark as seconds, so each value and its bounds
 * share one unit. Paired values are often uint while their bounds are int. Every member is const,
 * so changing one needs its callers recompiled.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class ReportingConsts
    {
        /// <summary>
        /// Keys
        /// </summary>
        /// REPORTING

        public const int P_V_REPORTING_NONE = 0;
        /// <summary>
        /// The reporting choices are 0, 1 and 2. Both P_D_REPORTING and P_D_REPORTING_TYPE refer to
        /// NONE, so both are 0 and follow it.
        /// </summary>
        public const int P_V_REPORTING_2X = 1;
        public const int P_V_REPORTING_EGINNOVATIONS = 2;
        public const int P_D_REPORTING = P_V_REPORTING_NONE;
        public const string P_E_REPLICATEREPORTING = "RepPeport";
        public const bool P_D_REPLICATEREPORTING = true;

        /// ux evaluator
        public const int UXEVALUATOR_TIMER_MINUTES = 5;
        /// <summary>
        /// 5 * 60000 gives 300000.
        /// </summary>
        public const int UXEVALUATOR_TIMER_MILLISECONDS = (UXEVALUATOR_TIMER_MINUTES * 60000);
        /// <summary>
        /// The quality levels rise from 1 to 4, and none of them is 0.
        /// </summary>
        public const int QUALITYLEVEL_POOR = 1;
        public const int QUALITYLEVEL_FAIR = 2;
        public const int QUALITYLEVEL_GOOD = 3;
        public const int QUALITYLEVEL_EXCELLENT = 4;

        /// UIMSects
        public const string P_E_UIMANAGESECT_COSTINSIGHTS = "CostInsights";
        public const string P_E_REPORTINGDEFBROWSER = "ReportingDefBrowser";
        public const bool P_D_REPORTINGDEFBROWSER = false;

        public const string P_K_REPORTING = "Reporting";

        public const string P_K_REPORTING_2X = "Rprtng2X";
        public const string P_K_PERFORMANCE = "Performance";
        public const string P_K_COSTINSIGHTS = "CostInsights";


        public const string P_E_REPORTING_TYPE = "RprtTyp";
        public const int P_D_REPORTING_TYPE = P_V_REPORTING_NONE;
        public const string P_E_REPORTING_SERVER = "RprtSrv";
        public const string P_D_REPORTING_SERVER = "";
        /// <summary>
        /// Two values are kept for the one "RprtSrv" entry: the empty P_D_REPORTING_SERVER and this
        /// bracketed text.
        /// </summary>
        public const string P_D_REPORTING_SERVER_OLD = "[enter.hostname]";
        public const string P_E_REPORTING_USERNAME = "RprtUsername";
        public const string P_D_REPORTING_USERNAME = "rasreportingview";
        public const string P_E_REPORTING_PASSWORD = "RprtPassword";
        public const string P_E_REPORTING_USECRED = "UseCred";
        public const bool P_D_REPORTING_USECRED = true;
        public const string P_E_REPORTING_SHAREDSECRET = "SharedSecret";
        public const string P_E_REPORTING_TRACKSESSIONS = "TrackSessions";
        public const bool P_D_REPORTING_TRACKSESSIONS = true;
        public const string P_E_REPORTING_TRACKSERVERS = "TrackServers";
        public const bool P_D_REPORTING_TRACKSERVERS = true;
        public const string P_E_REPORTING_TRACKSESSTIME = "TrackSessionTime";
        /// <summary>
        /// 182 * 86400 gives 15724800. The max, 10 * 365 * 86400, gives 315360000, which fits in
        /// int (limit 2147483647), and the min is 86400.
        /// </summary>
        public const uint P_D_REPORTING_TRACKSESSTIME = 182 * (24 * 60 * 60);
        public const int P_V_REPORTING_TRACKSESSTIME_MIN = (1 * (24 * 60 * 60));
        public const int P_V_REPORTING_TRACKSESSTIME_MAX = (10 * 365 * (24 * 60 * 60));
        public const string P_E_REPORTING_TRACKSRVTIME = "TrackServerTime";
        /// <summary>
        /// 28 * 86400 gives 2419200. It falls between the min of 86400 and the max of 2 * 365 *
        /// 86400, which gives 63072000.
        /// </summary>
        public const uint P_D_REPORTING_TRACKSRVTIME = 28 * (24 * 60 * 60);
        public const int P_V_REPORTING_TRACKSRVTIME_MIN = (1 * (24 * 60 * 60));
        public const int P_V_REPORTING_TRACKSRVTIME_MAX = (2 * 365 * (24 * 60 * 60));
        public const string P_E_REPORTING_DELTACPU = "DeltaCpu";
        /// <summary>
        /// CPU, memory, UX evaluator, latency and bandwidth deltas all pair with uint 10, inside
        /// int bounds of 1 to 50.
        /// </summary>
        public const uint P_D_REPORTING_DELTACPU = 10;
        public const int P_V_REPORTING_DELTACPU_MIN = 1;
        public const int P_V_REPORTING_DELTACPU_MAX = 50;
        public const string P_E_REPORTING_DELTAMEM = "DeltaMemory";
        public const uint P_D_REPORTING_DELTAMEM = 10;
        public const int P_V_REPORTING_DELTAMEM_MIN = 1;
        public const int P_V_REPORTING_DELTAMEM_MAX = 50;
        /// <summary>
        /// The disk read and write deltas have paired values only, with no entry name or bounds in
        /// this class.
        /// </summary>
        public const uint P_D_REPORTING_DELTADISKREAD = 10;
        public const uint P_D_REPORTING_DELTADISKWRITE = 10;
        public const string P_E_REPORTING_TRACK_LOGONDETAILS = "TrackLogonDetails";
        public const bool P_D_REPORTING_TRACK_LOGONDETAILS = true;
        public const string P_E_REPORTING_TRACK_USEREXPERIENCE = "TrackUserExperience";
        public const bool P_D_REPORTING_TRACK_USEREXPERIENCE = true;
        public const string P_E_REPORTING_LOGONDETAILS_TIME = "LogonDetailsTime";
        /// <summary>
        /// Logon-details and user-experience times share the numbers of server tracking: 2419200
        /// paired, with bounds of 86400 to 63072000.
        /// </summary>
        public const uint P_D_REPORTING_LOGONDETAILS_TIME = 28 * (24 * 60 * 60);
        public const int P_V_REPORTING_LOGONDETAILS_TIME_MIN = (1 * (24 * 60 * 60));
        public const int P_V_REPORTING_LOGONDETAILS_TIME_MAX = (2 * 365 * (24 * 60 * 60));
        public const string P_E_REPORTING_USEREXPERIENCE_TIME = "UserExperienceTime";
        public const uint P_D_REPORTING_USEREXPERIENCE_TIME = 28 * (24 * 60 * 60);
        public const int P_V_REPORTING_USEREXPERIENCE_TIME_MIN = (1 * (24 * 60 * 60));
        public const int P_V_REPORTING_USEREXPERIENCE_TIME_MAX = (2 * 365 * (24 * 60 * 60));
        public const string P_E_REPORTING_DELTA_UXEVALUATOR = "DeltaUXevaluator";
        public const uint P_D_REPORTING_DELTA_UXEVALUATOR = 10;
        public const int P_V_REPORTING_DELTA_UXEVALUATOR_MIN = 1;
        public const int P_V_REPORTING_DELTA_UXEVALUATOR_MAX = 50;
        public const string P_E_REPORTING_DELTA_LATENCY = "DeltaLatency";
        public const uint P_D_REPORTING_DELTA_LATENCY = 10;
        public const int P_V_REPORTING_DELTA_LATENCY_MIN = 1;
        public const int P_V_REPORTING_DELTA_LATENCY_MAX = 50;
        public const string P_E_REPORTING_DELTA_BANDWIDTH = "DeltaBandwidth";
        public const uint P_D_REPORTING_DELTA_BANDWIDTH = 10;
        public const int P_V_REPORTING_DELTA_BANDWIDTH_MIN = 1;
        public const int P_V_REPORTING_DELTA_BANDWIDTH_MAX = 50;
        public const string P_E_REPORTING_PORT = "RprtPrt";
        public const string P_E_REPORTING_CUSTOMREPORTS = "EnableCustomReports";
        public const bool P_D_REPORTING_CUSTOMREPORTS = false;
        public const string P_E_REPORTING_FOLDERNAME = "FolderName";
        public const int P_V_REPORTING_FOLDERNAME_MIN = 1;
        /// <summary>
        /// The folder-name bounds of 1 and 250 sit beside a string paired value, not a number.
        /// </summary>
        public const int P_V_REPORTING_FOLDERNAME_MAX = 250;
        public const string P_D_REPORTING_FOLDERNAME = "Custom reports";

        // COST INSIGHTS
        public const string P_E_REPORTING_CO_ENABLE = "EnableCostOptimization";
        public const bool P_D_REPORTING_CO_ENABLE = true;

        public const string P_E_REPORTING_CO_USEAIPREDICTION = "UseAIPredictions";
        public const bool P_D_REPORTING_CO_USEAIPREDICTION = true;
        /// <summary>
        /// 7 * 24 * 60 * 60 gives 604800.
        /// </summary>
        public const int ONE_WEEK_INSEC = (7 * 24 * 60 * 60);

        public const string P_E_REPORTING_CO_TRAINDATASETSIZETIME = "TrainDatasetSizeTime";
        /// <summary>
        /// 5 * 604800 gives 3024000, which equals the MIN of 5 weeks, so the paired value sits on
        /// its lower bound; the MAX is 10 weeks, 6048000.
        /// </summary>
        public const int P_D_REPORTING_CO_TRAINDATASETSIZETIME = (5 * ONE_WEEK_INSEC); // in sec
        public const int P_V_REPORTING_CO_TRAINDATASETSIZETIME_MINWEEKS = 5;
        public const int P_V_REPORTING_CO_TRAINDATASETSIZETIME_MAXWEEKS = 10;
        public const int P_V_REPORTING_CO_TRAINDATASETSIZETIME_MIN = (P_V_REPORTING_CO_TRAINDATASETSIZETIME_MINWEEKS * ONE_WEEK_INSEC); // in sec
        public const int P_V_REPORTING_CO_TRAINDATASETSIZETIME_MAX = (P_V_REPORTING_CO_TRAINDATASETSIZETIME_MAXWEEKS * ONE_WEEK_INSEC); // in sec

        public const string P_E_REPORTING_CO_AVERAGEWEEKSBACKTIME = "AverageWeeksBackTime";
        /// <summary>
        /// 4 weeks gives 2419200, inside the range of 2 to 10 weeks (1209600 to 6048000).
        /// </summary>
        public const int P_D_REPORTING_CO_AVERAGEWEEKSBACKTIME = (4 * ONE_WEEK_INSEC); //  in sec
        public const int P_V_REPORTING_CO_AVERAGEWEEKSBACKTIME_MINWEEKS = 2;
        public const int P_V_REPORTING_CO_AVERAGEWEEKSBACKTIME_MAXWEEKS = 10;
        public const int P_V_REPORTING_CO_AVERAGEWEEKSBACKTIME_MIN = (P_V_REPORTING_CO_AVERAGEWEEKSBACKTIME_MINWEEKS * ONE_WEEK_INSEC); // in sec
        public const int P_V_REPORTING_CO_AVERAGEWEEKSBACKTIME_MAX = (P_V_REPORTING_CO_AVERAGEWEEKSBACKTIME_MAXWEEKS * ONE_WEEK_INSEC); // in sec
      
        public const string P_E_REPORTING_CO_TRAINFREQTIME = "TrainingFrequencyTime";
        /// <summary>
        /// 4 weeks gives 2419200, which equals the MIN; the MAX of 12 weeks gives 7257600.
        /// </summary>
        public const int P_D_REPORTING_CO_TRAINFREQTIME = 4 * ONE_WEEK_INSEC; // 4 weeks in secs
        public const int P_V_REPORTING_CO_TRAINFREQTIME_MINWEEKS = 4;
        public const int P_V_REPORTING_CO_TRAINFREQTIME_MAXWEEKS = 12;
        public const int P_V_REPORTING_CO_TRAINFREQTIME_MIN = (P_V_REPORTING_CO_TRAINFREQTIME_MINWEEKS * ONE_WEEK_INSEC);
        public const int P_V_REPORTING_CO_TRAINFREQTIME_MAX = (P_V_REPORTING_CO_TRAINFREQTIME_MAXWEEKS * ONE_WEEK_INSEC);

        public const string P_E_REPORTING_CO_WEEKLYANALYSIS_DAY = "WeeklyAnalysisDay";
        /// <summary>
        /// The paired weekday is 0; no day numbering is fixed here.
        /// </summary>
        public const int P_D_REPORTING_CO_WEEKLYANALYSIS_DAY = 0;

        public const string P_E_REPORTING_CO_WEEKLYANALYSIS_TIME = "WeeklyAnalysisTime";
        public const int P_V_REPORTING_CO_WEEKLYANALYSIS_HOUR = 3; // 3 am
        public const int P_V_REPORTING_CO_WEEKLYANALYSIS_MIN = 0;
        public const int P_V_REPORTING_CO_WEEKLYANALYSIS_SEC = 0;
        /// <summary>
        /// This string repeats the hour 3, minute 0 and second 0 above; nothing ties them together,
        /// so a change to one must be made to the other by hand.
        /// </summary>
        public const string P_D_REPORTING_CO_WEEKLYANALYSIS_TIME = "03:00:00";

        public const string P_E_REPORTING_CO_GROUPSUGGEST_LIMIT1 = "GroupingSuggestionsLimit1";
        /// <summary>
        /// The paired limits rise: 25, 50, 75. LIMIT1 is bounded 10 to 49, staying below LIMIT2's
        /// 50; LIMIT2 has no bounds; LIMIT3 is bounded 50 to 90, so its min equals LIMIT2's value.
        /// </summary>
        public const int P_D_REPORTING_CO_GROUPSUGGEST_LIMIT1 = 25;
        public const int P_V_REPORTING_CO_GROUPSUGGEST_LIMIT1_MIN = 10;
        public const int P_V_REPORTING_CO_GROUPSUGGEST_LIMIT1_MAX = 49;

        public const string P_E_REPORTING_CO_GROUPSUGGEST_LIMIT2 = "GroupingSuggestionsLimit2";
        public const int P_D_REPORTING_CO_GROUPSUGGEST_LIMIT2 = 50;

        public const string P_E_REPORTING_CO_GROUPSUGGEST_LIMIT3 = "GroupingSuggestionsLimit3";
        public const int P_D_REPORTING_CO_GROUPSUGGEST_LIMIT3 = 75;
        public const int P_V_REPORTING_CO_GROUPSUGGEST_LIMIT3_MIN = 50;
        public const int P_V_REPORTING_CO_GROUPSUGGEST_LIMIT3_MAX = 90;

        public const string P_E_REPORTING_CO_GROUPSUGGEST_ACTION1 = "GroupingSuggestionsAction1";
        /// <summary>
        /// The action values fall as the limits rise: 65, 35, 15. They share one lower bound of 5
        /// and have no upper bound.
        /// </summary>
        public const int P_D_REPORTING_CO_GROUPSUGGEST_ACTION1 = 65;
        public const string P_E_REPORTING_CO_GROUPSUGGEST_ACTION2 = "GroupingSuggestionsAction2";
        public const int P_D_REPORTING_CO_GROUPSUGGEST_ACTION2 = 35;
        public const string P_E_REPORTING_CO_GROUPSUGGEST_ACTION3 = "GroupingSuggestionsAction3";
        public const int P_D_REPORTING_CO_GROUPSUGGEST_ACTION3 = 15;
        public const int P_V_REPORTING_CO_GROUPSUGGEST_ACTION_MIN = 5;

        // COST INSIGHTS FEATURE
        public const string P_E_COSTINSIGHTSFEATURE_ENABLE = "CostInsightsEnabled";
        /// <summary>
        /// A separate entry from P_E_REPORTING_CO_ENABLE; this one pairs with false, while that one
        /// pairs with true.
        /// </summary>
        public const bool P_D_COSTINSIGHTSFEATURE_ENABLE = false;


        //PERFORMANCE
        public const string P_E_PERFORMANCE_ENABLED = "PerfDashEnabled";
        public const bool P_D_PERFORMANCE_ENABLED = false;
        public const string P_E_PERFORMANCE_SERVER = "PerfDashServer";
        public const string P_D_PERFORMANCE_SERVER = "";
        /// <summary>
        /// The performance and cost-insights port names have no paired value in this class.
        /// </summary>
        public const string P_E_PERFORMANCE_PORT = "PerfDashPort";
        public const string P_E_COSTINSIGHTS_PORT = "CostInsightsPort";

    }
}
