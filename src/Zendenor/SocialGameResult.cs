/*
 * Read-only result of a social call: success flag, optional payload, numeric result code and error
 * text. The mock login sends -1 and an empty error.
 */
namespace Zendenor
{
    public class SocialGameResult : ISocialResult
    {
        public SocialGameResult(bool success, object data, int resultCode, string error)
        {
            Success = success;
            Data = data;
            ResultCode = resultCode;
            Error = error;
        }

        public bool Success { get; private set; }

        public object Data { get; private set; }

        public int ResultCode { get; private set; }

        public string Error { get; private set; }

        
    }
}
