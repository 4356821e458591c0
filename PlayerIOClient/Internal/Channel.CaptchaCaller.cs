/*
 * Wraps the captcha request, call id 415, on a Channel, which must be set before either method is
 * used. Call sends GameId, Width and Height and returns the reply run through the subclass's
 * Convert. CallAsync sends the same request and delivers the converted reply to onSuccess, or any
 * error to onError.
 */
namespace PlayerIOClient.Internal {
    public abstract partial class Channel {
        public abstract class CaptchaCaller<T> {
            public Channel Channel;
            /// <summary>
            /// The first CallAsync sets this flag, and nothing in this class clears it, so a second
            /// CallAsync on the same instance throws.
            /// </summary>
            private bool inUse;
            private Callback<T> onSuccess;
            public string GameId;
            public int Width;
            public int Height;
            
            public abstract T Convert(CaptchaOutput output);
            
            public T Call() {
                return Convert(Channel.Call<CaptchaArgs, CaptchaOutput, PlayerIOError>(415, new CaptchaArgs() {
                            GameId = GameId, 
                            Width = Width, 
                            Height = Height}));
            }
            
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
                if ((inUse == false)) {
                    inUse = true;
                    this.onSuccess = onSuccess;
                    Channel.Call<CaptchaArgs, CaptchaOutput, PlayerIOError>(415, new CaptchaArgs() {
                                GameId = GameId, 
                                Width = Width, 
                                Height = Height}, success, onError);
                }
                else {
                    throw new System.Exception("Caller already in use");
                }
            }
            
            /// <summary>
            /// Converts before checking for a listener, so Convert runs even without an onSuccess
            /// callback.
            /// </summary>
            private void success(CaptchaOutput output) {
                T converted = Convert(output);
                if ((onSuccess != null)) {
                    onSuccess(converted);
                }
            }
        }
    }
}
