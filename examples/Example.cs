#!/usr/bin/env dotnet
#:project ../src
#:property Nullable=disable
#:include Load.cs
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
