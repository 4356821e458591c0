namespace PlayerIOClient
{
    public delegate void Callback();

    public delegate void Callback<T>(T value);

    /// <summary>
    /// An error the game service sent back for a call, or a failure to reach it (code 0).
    /// </summary>
    public class PlayerIOError : System.Exception
    {
        public int ErrorCode;

        public PlayerIOError(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }
    }

    /// <summary>
    /// The error of a registration, with the service's remark on each field it refused.
    /// </summary>
    public class PlayerIORegistrationError : PlayerIOError
    {
        public string UsernameError, PasswordError, EmailError, CaptchaError;

        public PlayerIORegistrationError(int errorCode, string message) : base(errorCode, message) { }
    }
}
