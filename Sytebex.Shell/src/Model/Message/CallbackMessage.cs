/*
 * Base data for messages that carry timing and a permission flag. The constructor stamps the local
 * start time once, and the elapsed values are recomputed from it on every read. The other
 * properties are plain settable slots, and CallbackIsAllowed starts true.
 */
using System;

namespace Sytebex.Shell.Model.Message
{
  public class CallbackMessage
  {
    protected Exception _callbackException;
    protected bool _callbackIsAllowed = true;

    public CallbackMessage()
    {
      StartTime = DateTime.Now;
    }
    public DateTime StartTime { get; private set; }
    public TimeSpan ElapsedTime { get { return DateTime.Now - StartTime; } }
    public string ElapsedSeconds { get { return GetElapsedSeconds(); } }

    public bool CallbackIsAllowed {
      get { return _callbackIsAllowed; }
      set { _callbackIsAllowed = value; }
    }

    public string CallbackReasonWhyNot { get; set; }
    public Exception CallbackException { get { return _callbackException; } set { _callbackException = value; } }
    public object MessageData { get; set; }    
    public int SaveJobsPerformed { get; set; }
    public int DeleteJobsPerformed { get; set; }
    public object SavedObjects {get;set;}

    private string GetElapsedSeconds()
    {
      string data;
      TimeSpan timeSpan = ElapsedTime; 
      
      // Above two seconds the text is rounded to whole seconds with default banker's rounding, so
      // 2.5 gives "2" and 3.5 gives "4"; otherwise it keeps two decimals in the current culture,
      // so 1.234 gives "1.23".
      if(timeSpan.TotalSeconds > 2) { data = Math.Round(timeSpan.TotalSeconds).ToString(); }
      else data = timeSpan.TotalSeconds.ToString("f2");

      return data;
    }
  }
}
