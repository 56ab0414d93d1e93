/*
 * Generic reply holding a status string, a message text and a typed result, such as the Upload
 * returned by AddUpload.
 */
using Newtonsoft.Json;

namespace NortaLix.Uplpad.POCO
{
    public class Message<T>
    {
        private string _status;
        private string _message;
        private T _result;

        public string status { get => _status; set => _status = value; }
        public string message { get => _message; set => _message = value; }
        public T result { get => _result; set => _result = value; }
    }
}
