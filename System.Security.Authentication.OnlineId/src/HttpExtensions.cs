/*
 * Wraps HttpWebRequest's Begin/End asynchronous calls in tasks through a TaskCompletionSource.
 * Each call passes the request as async state so its callback can recover it and complete the task
 * from the matching End call.
 */
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace System.Security.Authentication.OnlineId
{
  public static class HttpExtensions
  {
    public static Task<Stream> GetRequestStreamAsync(this HttpWebRequest request)
    {
      TaskCompletionSource<Stream> taskComplete = new TaskCompletionSource<Stream>();

      request.BeginGetRequestStream(new AsyncCallback(
        (IAsyncResult asyncResponse) =>
        {
          try
          {
            var localRequest = (HttpWebRequest)asyncResponse.AsyncState;
            var stream = localRequest.EndGetRequestStream(asyncResponse);
            taskComplete.TrySetResult(stream);
          }
          catch (WebException)
          {
            // A WebException completes the task with a null stream instead of faulting it, so
            // callers must check for null.
            taskComplete.TrySetResult(null);
          }
        }), request);

      return taskComplete.Task;
    }

    public static Task<HttpWebResponse> GetResponseAsync(this HttpWebRequest request)
    {
      TaskCompletionSource<HttpWebResponse> taskComplete = new TaskCompletionSource<HttpWebResponse>();

      request.BeginGetResponse(new AsyncCallback(
        (IAsyncResult asyncResponse) =>
        {
          try
          {
            var localRequest = (HttpWebRequest)asyncResponse.AsyncState;
            var webResponse = (HttpWebResponse)localRequest.EndGetResponse(asyncResponse);
            taskComplete.TrySetResult(webResponse);
          }
          catch (WebException webException)
          {
            // Error statuses such as 404 come back as a normal result carrying the server's
            // response; when no response arrived, WebException.Response is null, and so is the
            // result.
            var failedResponse = (HttpWebResponse)webException.Response;
            taskComplete.TrySetResult(failedResponse);
          }
        }), request);

      return taskComplete.Task;
    }
  }
}
