namespace Common
{
    /// <summary>Enumerations of the business flow.</summary>
    public static class BizEnumList
    {
        /// <summary>States of a licence filing (nLicStateId) around the acceptance step: the two it waits in, the two it moves to.</summary>
        public enum LicFileState
        {
            ypdsprqsldt = 2,
            wejysh = 9,
            wsptg = 3,
            wsptbjsdb = 10
        }
    }

    /// <summary>Process state of a case (nAcptStateId).</summary>
    public enum EmumLicProcessState
    {
        办结已归档 = 6
    }
}
