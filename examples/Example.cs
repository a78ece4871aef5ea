#:project ../src
#:property Nullable=disable
// Plays the Unity host's part: a coroutine runner that completes one load each step while the list keeps waiting.
using System;
using System.Collections.Generic;
using Rentetor.Tools.AsyncOperations;

var loads = new List<Load>();
foreach (var name in args)
{
  loads.Add(new Load());
}
var list = new ListAsyncOperation<string>(new List<AsyncOperation<string>>(loads),
  operation => Console.WriteLine("Completed: " + string.Join(", ", operation.Result)));
for (var i = 0; list.keepWaiting; i++)
{
  loads[i].Complete(args[i]);
  Console.WriteLine("Progress: " + list.Progress);
}
Console.WriteLine("IsDone: " + list.IsDone + ", Progress: " + list.Progress);
new EditorAsyncOperation<string[]>(args, operation => Console.WriteLine("Editor object: " + string.Join(", ", operation.Result)));

/// <summary>
/// A load of the script's own that completes when told.
/// </summary>
public class Load : AsyncOperation<string>
{
  public void Complete(string result)
  {
    _result = result;
    _isDone = true;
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
