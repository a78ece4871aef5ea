namespace Rentetor.Tools.AsyncOperations
{
  public class EditorAsyncOperation<T> : AsyncOperation<T>
  {
    /// <summary>
    /// Completes during construction, so the callback runs before the constructor returns and a
    /// handler added later never fires.
    /// </summary>
    public EditorAsyncOperation(T editorObject, System.Action<AsyncOperation<T>> onCompletionCallback = null)
    {
      _result = editorObject;      // Set the object to return
      _isDone = true;               // Declare the process complete
      _progress = 1;                // Progress is 100%
      if (onCompletionCallback != null)
      {
        // Add the passed in callback to the complete event
        Completed += onCompletionCallback;
        // Invoke the callback since the operation is a fake
        _completed(this);
      }
    }

    public override T Result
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
        return _progress;
      }
    }

    /// <summary>
    /// Always false, so a coroutine yielding this resumes without waiting.
    /// </summary>
    public override bool keepWaiting
    {
      get
      {
        return false;
      }
    }

    private T _result;
    private bool _isDone;
    private float _progress;
  }
}
