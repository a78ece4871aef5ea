/*
 * Completes only when Complete is called, which stores the result, marks the load done and then
 * invokes any registered completion callback with itself; until then Progress reads 0 and
 * keepWaiting stays true.
 */
using Rentetor.Tools.AsyncOperations;

/// <summary>
/// A caller's own load that completes when told.
/// </summary>
public class Load : AsyncOperation<string>
{
  public void Complete(string result)
  {
    _result = result;
    _isDone = true;
    // Result and done flag are set before the callback runs, so a listener already sees a finished
    // load.
    _completed?.Invoke(this);
  }

  public override string Result
  {
    get
    {
      return _result;
    }
  }

  public override bool IsDone
  {
    get
    {
      return _isDone;
    }
  }

  public override float Progress
  {
    get
    {
      return _isDone ? 1f : 0f;
    }
  }

  public override bool keepWaiting
  {
    get
    {
      return !_isDone;
    }
  }

  private string _result;
  private bool _isDone;
}
