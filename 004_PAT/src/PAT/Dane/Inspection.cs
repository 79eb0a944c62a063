using System;

namespace PAT.Dane
{
    public enum InspectionStatus
    {
        NOT_DEFINED,
        StatusOK,
    }

    /// <summary>
    /// Inspection search criteria as the main window's inspection panel holds them.
    /// </summary>
    public class Inspection
    {
        public string CheckedBy;
        public string Department;
        public string TypeOfInspection;
        public InspectionStatus InspectionStatus;
        public DateTime StartInspectionDate;
        public DateTime EndInspectionDate;
        public DateTime StartNextInspectionDate;
        public DateTime EndNextInspectionDate;
    }
}
