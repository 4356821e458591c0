/*
 * Carries each channel call as one HTTP POST through a shared HttpClient and turns the reply into
 * TOut or a thrown TErr. The blocking Call does all the work, and the callback form runs it on a
 * pool task and routes the outcome to one callback. Token is state shared across calls: it is sent
 * with each request and replaced by any playertoken header in a reply.
 */
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace PlayerIOClient.Internal
{
    /// <summary>
    /// The concrete channel: each call is a POST of the serialized request to
    /// Endpoint + "/api/" + method. A 200 reply holds the reply message, any other status the
    /// error message. A "playertoken" header from the service is kept and sent with later calls.
    /// </summary>
    public class HttpChannel : Channel
    {
        /// <summary>
        /// A single client serves every channel, since HttpClient is meant to be reused across
        /// requests.
        /// </summary>
        private static readonly HttpClient http = new HttpClient();

        public string Endpoint;
        public string Token;

        public HttpChannel(string endpoint)
        {
            // Trailing slashes are trimmed, so an endpoint with or without a final slash gives the
            // same "/api/10" path for method 10.
            Endpoint = endpoint.TrimEnd('/');
        }

        public override TOut Call<TIn, TOut, TErr>(int method, TIn args)
        {
            var writer = new MessageWriter();
            // A fresh object as the size-cache id makes every message recount its size for this
            // write rather than reuse an earlier count.
            args.Serialize(writer, new object());
            var request = new HttpRequestMessage(HttpMethod.Post, Endpoint + "/api/" + method) { Content = new ByteArrayContent(writer.ToArray()) };
            if (Token != null)
                request.Headers.Add("playertoken", Token);
            HttpResponseMessage response;
            try
            {
                response = http.Send(request);
            }
            catch (HttpRequestException e)
            {
                // A network failure becomes TErr with code 0, so callers deal with a single error
                // type.
                throw (TErr)Error<TErr>(0, "Unable to reach the service at " + Endpoint + ": " + e.Message);
            }
            var body = new MemoryStream();
            response.Content.ReadAsStream().CopyTo(body);
            // The token is taken before the status is checked, so error replies can replace it
            // too.
            if (response.Headers.TryGetValues("playertoken", out var token))
                Token = token.First();
            if (!response.IsSuccessStatusCode)
            {
                // Error bodies are read as a registration error output. Its per-field messages are
                // copied only when TErr is PlayerIORegistrationError.
                var error = new Channel.RegistrationErrorOutput();
                error.Deserialize(new MessageReader(body.ToArray()));
                var e = Error<TErr>(error.ErrorCode, error.Message);
                if (e is PlayerIORegistrationError r)
                {
                    r.UsernameError = error.UsernameError;
                    r.PasswordError = error.PasswordError;
                    r.EmailError = error.EmailError;
                    r.CaptchaError = error.CaptchaError;
                }
                throw (TErr)e;
            }
            var output = new TOut();
            output.Deserialize(new MessageReader(body.ToArray()));
            return output;
        }

        public override void Call<TIn, TOut, TErr>(int method, TIn args, Callback<TOut> onSuccess, Callback<TErr> onError)
        {
            // The blocking call runs on a pool task, so both callbacks run off the caller's thread
            // and the caller gets nothing to wait on.
            Task.Run(() =>
            {
                TOut output;
                try
                {
                    output = Call<TIn, TOut, TErr>(method, args);
                }
                catch (System.Exception e)
                {
                    // A reply that can't be read reaches the error callback too.
                    if (onError != null)
                        onError(e as TErr ?? (TErr)Error<TErr>(0, e.Message));
                    return;
                }
                if (onSuccess != null)
                    onSuccess(output);
            });
        }

        /// <summary>
        /// The class is chosen from TErr alone: PlayerIORegistrationError for that exact type,
        /// PlayerIOError for any other.
        /// </summary>
        private static PlayerIOError Error<TErr>(int code, string message)
        {
            return typeof(TErr) == typeof(PlayerIORegistrationError) ? new PlayerIORegistrationError(code, message) : new PlayerIOError(code, message);
        }
    }
}
