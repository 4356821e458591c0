/*
 * Wraps the access-token login request, call id 418, on a Channel. A subclass supplies Convert to
 * turn the raw AccessTokenLoginOutput into its own result type T. Callers set Channel and the
 * request fields first. They then use either Call, which returns the converted result directly, or
 * CallAsync, which delivers the converted result to a success callback and errors to the given
 * error callback.
 */
using System.Collections.Generic;

namespace PlayerIOClient.Internal {
    public abstract partial class Channel {
        public abstract class AccessTokenLoginCaller<T> {
            public Channel Channel;
            /// <summary>
            /// CallAsync sets this flag before sending, and nothing in this class clears it, so
            /// each instance accepts only one asynchronous call.
            /// </summary>
            private bool inUse;
            private Callback<T> onSuccess;
            public string GameId;
            public string AccessToken;
            public string PartnerId;
            public System.Collections.Generic.List<string> PlayerInsightSegments;
            public string ClientAPI;
            public System.Collections.Generic.Dictionary<string, string> ClientInfo;
            
            public abstract T Convert(AccessTokenLoginOutput output);
            
            /// <summary>
            /// Builds the same request as CallAsync, so keep the two in step. ClientInfo is a
            /// dictionary here; it goes through KeyValueConverter.Convert to become the list that field
            /// 6 holds.
            /// </summary>
            public T Call() {
                return Convert(Channel.Call<AccessTokenLoginArgs, AccessTokenLoginOutput, PlayerIOError>(418, new AccessTokenLoginArgs() {
                            GameId = GameId, 
                            AccessToken = AccessToken, 
                            PartnerId = PartnerId, 
                            PlayerInsightSegments = PlayerInsightSegments, 
                            ClientAPI = ClientAPI, 
                            ClientInfo = KeyValueConverter.Convert(ClientInfo)}));
            }
            
            /// <summary>
            /// Throws if this instance has already started an async call. onError goes straight to
            /// Channel.Call, while a reply first passes through success so that Convert can run.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
                if ((inUse == false)) {
                    inUse = true;
                    this.onSuccess = onSuccess;
                    Channel.Call<AccessTokenLoginArgs, AccessTokenLoginOutput, PlayerIOError>(418, new AccessTokenLoginArgs() {
                                GameId = GameId, 
                                AccessToken = AccessToken, 
                                PartnerId = PartnerId, 
                                PlayerInsightSegments = PlayerInsightSegments, 
                                ClientAPI = ClientAPI, 
                                ClientInfo = KeyValueConverter.Convert(ClientInfo)}, success, onError);
                }
                else {
                    throw new System.Exception("Caller already in use");
                }
            }
            
            /// <summary>
            /// Convert runs even when onSuccess is null, so whatever it does happens whether or not
            /// anyone listens for the result.
            /// </summary>
            private void success(AccessTokenLoginOutput output) {
                T converted = Convert(output);
                if ((onSuccess != null)) {
                    onSuccess(converted);
                }
            }
        }
    }
}
