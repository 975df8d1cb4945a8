namespace TaldaFen
{
    /// <summary>
    /// Process exit codes passed to CommonLibrary.ApplicationExitWithCode.
    /// </summary>
    public enum ApplicationExitCode
    {
        Normal,
        FirstSetupDidNotFinish,
        LoginDidNotComplete,
        ReLoginDidNotComplete,
        ForgotPasswordComplete,
        ForgotPasswordCancelledDuringLogin
    }

}
