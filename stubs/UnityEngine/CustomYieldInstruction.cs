// Plain stand-in for the Unity engine's class, so the library builds and runs outside Unity.
namespace UnityEngine
{
  /// <summary>
  /// A yield instruction a coroutine waits on while keepWaiting is true.
  /// </summary>
  public abstract class CustomYieldInstruction
  {
    public abstract bool keepWaiting { get; }
  }
}
