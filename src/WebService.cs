/*
 * Fetches a page under a fixed log-server path and raises one of three events: OnFailure when the
 * request reports an error, OnSuccess when the body is non-empty, and OnNoResponse when it is
 * empty. SetUrl sets the address, which the coroutine reads when it starts.
 */
using UnityEngine;
using System.Collections;

public class WebService : MonoBehaviour
{
    public event System.Action OnSuccess;
    public event System.Action OnFailure;
    public event System.Action OnNoResponse;

    private string m_url;

    public void SetUrl(string page)
    {
        m_url = "http://www.logserver.example/Games/" + page;
    }

    public IEnumerator WebServiceRequest()
    {
        WWW wwwRequest = new WWW(m_url);
        yield return wwwRequest;

        if (!string.IsNullOrEmpty(wwwRequest.error))
        {
            if (OnFailure != null)
                OnFailure();
        }
        else if (wwwRequest.text.Length > 0)
        {
            if (OnSuccess != null)
                OnSuccess();
        }
        else if (OnNoResponse != null)
        {
            OnNoResponse();
        }
    }
}
