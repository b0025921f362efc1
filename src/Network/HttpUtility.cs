using System;
using System.Globalization;
using BestHTTP;
using Network;

/// <summary>
/// Sends the game's requests through BestHTTP; the callbacks run from the frame loop.
/// A command is a POST to ServerAdress.PVPAddress + "?cmd=" + id whose body is the request's
/// protobuf bytes; a 2xx answer's body is the response's protobuf bytes. The time server
/// (ServerAdress.TimeServerAddress) answers with the time as text in TIME_FORMAT.
/// </summary>
public class HttpUtility
{
    public enum HttpFunctionType
    {
        HFT_TIME,
    }

    /// <summary>
    /// The time server's text, the server's local time.
    /// </summary>
    public const string TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

    private static HttpUtility m_instance;

    public static HttpUtility Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new HttpUtility();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// _time is the timeout in seconds. The callback gets the command id and the response bytes,
    /// or null bytes when the request failed (no answer or not 2xx). _showLoading is for the
    /// loading view, which this layer does not own.
    /// </summary>
    public void HttpRequest(int _time, bool _tryAgain, bool _showLoading, uint _cmd, object _message, Action<uint, byte[]> _callBack)
    {
        HTTPRequest _request = new HTTPRequest(new Uri(ServerAdress.PVPAddress + "?cmd=" + _cmd), HTTPMethods.Post, (HTTPRequest _req, HTTPResponse _res) =>
        {
            if (_callBack != null)
            {
                _callBack(_cmd, _res != null && _res.IsSuccess ? _res.Data : null);
            }
        });
        _request.RawData = PackCodec.Serialize(_message);
        _request.ConnectTimeout = TimeSpan.FromSeconds(_time);
        _request.Timeout = TimeSpan.FromSeconds(_time);
        _request.Send();
    }

    /// <summary>
    /// HFT_TIME asks the time server; the callback gets its time text, or null when it failed.
    /// </summary>
    public void HttpRequestTime(int _type, bool _tryAgain, bool _showLoading, Action<object> _callBack)
    {
        HTTPRequest _request = GetTimeHttp();
        _request.MethodType = HTTPMethods.Post;
        _request.ConnectTimeout = TimeSpan.FromSeconds(5);
        _request.Timeout = TimeSpan.FromSeconds(5);
        _request.Callback = (HTTPRequest _req, HTTPResponse _res) =>
        {
            if (_callBack != null) _callBack(_res != null && _res.IsSuccess ? _res.DataAsText : null);
        };
        _request.Send();
    }

    /// <summary>
    /// A request aimed at the time server; the caller sets it up and sends it.
    /// </summary>
    public HTTPRequest GetTimeHttp()
    {
        return new HTTPRequest(new Uri(ServerAdress.TimeServerAddress));
    }

    /// <summary>
    /// Reads the time server's text (TIME_FORMAT) or a unix time stamp in seconds (milliseconds
    /// when longer than 10 digits), given as local time. DateTime.MinValue when unreadable.
    /// </summary>
    public static DateTime StrToDateTime(string _str)
    {
        if (string.IsNullOrEmpty(_str))
        {
            return DateTime.MinValue;
        }

        _str = _str.Trim();
        long _stamp;
        if (long.TryParse(_str, NumberStyles.Integer, CultureInfo.InvariantCulture, out _stamp))
        {
            DateTimeOffset _time = _stamp > 9999999999L ? DateTimeOffset.FromUnixTimeMilliseconds(_stamp) : DateTimeOffset.FromUnixTimeSeconds(_stamp);
            return _time.LocalDateTime;
        }

        DateTime _date;
        return DateTime.TryParse(_str, CultureInfo.InvariantCulture, DateTimeStyles.None, out _date) ? _date : DateTime.MinValue;
    }
}
