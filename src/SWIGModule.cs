namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The SWIG runtime that each PINVOKE class inherits, with M the class itself: its own pending
/// exception, and the callbacks it registers with the native library from its static
/// constructor. A native failure is held as the pending exception of the module that made the
/// call, and the wrapper throws it after that call.
/// </summary>
class SWIGModule<M> : SWIGModule {

  public class SWIGPendingException {
    [ThreadStatic]
    private static Exception pendingException;

    public static bool Pending {
      get { return pendingException != null; }
    }

    public static void Set(Exception e) {
      pendingException = e;
    }

    public static Exception Retrieve() {
      Exception e = pendingException;
      pendingException = null;
      return e;
    }
  }

  // Held in static fields so that the collector never frees what native code calls.
  static readonly ExceptionDelegate applicationDelegate = m => SWIGPendingException.Set(new ApplicationException(m));
  static readonly ExceptionArgumentDelegate argumentDelegate = (m, p) => SWIGPendingException.Set(new ArgumentException(m));
  static readonly ExceptionArgumentDelegate argumentOutOfRangeDelegate = (m, p) => SWIGPendingException.Set(new ArgumentOutOfRangeException(p, m));
  static readonly StringDelegate stringDelegate = s => s;

  protected static void Register(Action<ExceptionDelegate, ExceptionArgumentDelegate, ExceptionArgumentDelegate> exceptions, Action<StringDelegate> strings) {
    exceptions(applicationDelegate, argumentDelegate, argumentOutOfRangeDelegate);
    strings(stringDelegate);
  }
}

/// <summary>
/// What the modules share: the native library's name and the callback types, which P/Invoke
/// cannot marshal when they are declared inside a generic class.
/// </summary>
class SWIGModule {
  protected const string Lib = "securitynative";
  protected delegate void ExceptionDelegate(string message);
  protected delegate void ExceptionArgumentDelegate(string message, string paramName);
  protected delegate string StringDelegate(string message);
}

}
