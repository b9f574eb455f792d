namespace LibLogicalAccess {
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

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

  /// <summary>
  /// The most derived wrapper of a native object: classNames answers the object's native class
  /// chain, most derived first and separated by spaces; the first of those classes that this
  /// assembly wraps and that derives from T is built through its internal (IntPtr, bool)
  /// constructor, else T itself. A zero pointer gives null; a failure of the class names call is
  /// thrown here.
  /// </summary>
  protected static T CreateWrapper<T>(IntPtr cPtr, bool owner, Func<HandleRef, string> classNames) where T : class {
    if (cPtr == IntPtr.Zero) return null;
    string names = classNames(new HandleRef(null, cPtr));
    if (SWIGPendingException.Pending) throw SWIGPendingException.Retrieve();
    return (T)Activator.CreateInstance(WrapperType(typeof(T), names), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DoNotWrapExceptions, null, new object[] { cPtr, owner }, null);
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

  // The wrapper classes of this assembly by simple name, built once.
  static Dictionary<string, Type> wrapperTypes;

  /// <summary>
  /// The first class named in classNames (space separated) that this assembly holds and that
  /// derives from baseType; baseType when there is none.
  /// </summary>
  protected static Type WrapperType(Type baseType, string classNames) {
    Dictionary<string, Type> types = LazyInitializer.EnsureInitialized(ref wrapperTypes, () =>
      typeof(SWIGModule).Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && !t.IsNested)
        .GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First()));
    foreach (string name in (classNames ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
      Type t;
      if (types.TryGetValue(name, out t) && baseType.IsAssignableFrom(t)) return t;
    }
    return baseType;
  }
}

}
