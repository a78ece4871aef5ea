/*
 * Checks the async operations with xUnit. An editor operation is finished and has called back
 * before its constructor returns. A list operation waits for every child, gathers results in
 * completion order and reports the done fraction as progress. It also counts children already done
 * when it is built. A null or empty list is done at once without calling back.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Rentetor.Tools.AsyncOperations.Tests
{
  public class AsyncOperationTests
  {
    [Fact]
    public void EditorOperationIsDoneAndCallsBackBeforeConstructorReturns()
    {
      var given = new object();
      var calls = new List<AsyncOperation<object>>();
      var operation = new EditorAsyncOperation<object>(given, calls.Add);

      Assert.Single(calls);
      Assert.Same(operation, calls[0]);
      Assert.Same(given, operation.Result);
      Assert.True(operation.IsDone);
      Assert.Equal(1f, operation.Progress);
      Assert.False(operation.keepWaiting);
    }

    [Fact]
    public void ListWaitsForAllLoadsAndGathersResultsInCompletionOrder()
    {
      var first = new Load();
      var second = new Load();
      var calls = 0;
      var removedCalls = 0;
      Action<AsyncOperation<List<string>>> removed = _ => removedCalls++;
      var list = new ListAsyncOperation<string>(new List<AsyncOperation<string>> { first, second }, _ => calls++);
      list.Completed += removed;
      // Adding and then removing a handler must leave it uncalled, which the last assertion of
      // this test checks.
      list.Completed -= removed;

      second.Complete("pear");
      Assert.False(list.IsDone);
      Assert.True(list.keepWaiting);
      // One of two children done gives 1 / 2 = 0.5.
      Assert.Equal(0.5f, list.Progress);
      Assert.Equal(0, calls);

      first.Complete("apple");
      Assert.Equal(1, calls);
      // Results follow completion order, so "pear", completed first, comes before "apple".
      Assert.Equal(new[] { "pear", "apple" }, list.Result);
      Assert.True(list.IsDone);
      Assert.False(list.keepWaiting);
      Assert.Equal(0, removedCalls);
    }

    [Fact]
    public void ListTakesChildrenAlreadyDoneAtConstruction()
    {
      var pending = new Load();
      // The editor child is already done when the list is built, so its "apple" comes ahead of the
      // later "pear".
      var partly = new ListAsyncOperation<string>(new List<AsyncOperation<string>> { new EditorAsyncOperation<string>("apple"), pending });
      pending.Complete("pear");
      Assert.Equal(new[] { "apple", "pear" }, partly.Result);

      var calls = 0;
      var whole = new ListAsyncOperation<string>(new List<AsyncOperation<string>> { new EditorAsyncOperation<string>("plum") }, _ => calls++);
      Assert.True(whole.IsDone);
      Assert.Equal(new[] { "plum" }, whole.Result);
      // With every child done at construction, the list finishes and calls back once before its
      // constructor returns.
      Assert.Equal(1, calls);
    }

    [Fact]
    public void NullOrEmptyListIsDoneAtOnceWithoutCallback()
    {
      foreach (var operations in new[] { null, new List<AsyncOperation<string>>() })
      {
        var calls = 0;
        var list = new ListAsyncOperation<string>(operations, _ => calls++);

        Assert.True(list.IsDone);
        Assert.False(list.keepWaiting);
        // With no children, Result stays null rather than empty, while Progress still reads 1.
        Assert.Null(list.Result);
        Assert.Equal(1f, list.Progress);
        Assert.Equal(0, calls);
      }
    }
  }
}
