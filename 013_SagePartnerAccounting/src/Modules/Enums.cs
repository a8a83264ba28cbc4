namespace Sage.PartnerAccounting.Modules
{
    /// <summary>
    /// Status codes of the record engine that the modules test.
    /// </summary>
    public enum enmGBErrorNumber
    {
        OK = 0
    }

    /// <summary>
    /// Login state of a user: IsLocked while the user's slot is held (logged in).
    /// </summary>
    public enum LoginStatus
    {
        NoStatus,
        IsOpen,
        IsLocked
    }

    /// <summary>
    /// Import state of a captured document (scapStatus); 2 is processed (see SageCaptureDAL.RecordQualifies).
    /// </summary>
    public enum enmSageCaptureStatus
    {
        NotReady = 0,
        ReadyForImport = 1,
        InError = 3
    }
}
