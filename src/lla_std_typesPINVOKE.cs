/*
 * Declares the native entry points behind the standard-container wrappers, each bound through
 * [DllImport(Lib)]. The static constructor registers the module's callbacks first. Every container
 * has new_ and delete_ entries plus accessors taking the container as the first HandleRef.
 * Vector-like collections use int indexes and int sizes. ByteVectorList uses a uint size and walks
 * its elements through raw IntPtr iterators.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The P/Invoke declarations of the lla_std_types module: one extern per native member that its
/// wrappers call, and the factories that build the most derived wrapper of a native object.
/// </summary>
class lla_std_typesPINVOKE : SWIGModule<lla_std_typesPINVOKE> {
  [DllImport(Lib)] static extern void SWIGRegisterExceptionCallbacks_lla_std_types(ExceptionDelegate application, ExceptionArgumentDelegate argument, ExceptionArgumentDelegate argumentOutOfRange);
  [DllImport(Lib)] static extern void SWIGRegisterStringCallback_lla_std_types(StringDelegate callback);

  /// <summary>
  /// Runs once, before the first call into this class, so exception callbacks are in place before
  /// UIntCollection or any other wrapper calls an accessor.
  /// </summary>
  static lla_std_typesPINVOKE() {
    Register(SWIGRegisterExceptionCallbacks_lla_std_types, SWIGRegisterStringCallback_lla_std_types);
  }
  [DllImport(Lib)] public static extern void delete_ByteVector(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_ByteVector();
  /// <summary>
  /// The size comes back as an int, and getitem and setitem take an int index, so the indexes that
  /// managed callers can pass top out at int.MaxValue.
  /// </summary>
  [DllImport(Lib)] public static extern int ByteVector_size(HandleRef arg0);
  [DllImport(Lib)] public static extern byte ByteVector_getitem(HandleRef arg0, int arg1);
  [DllImport(Lib)] public static extern void ByteVector_setitem(HandleRef arg0, int arg1, byte arg2);
  [DllImport(Lib)] public static extern void ByteVector_Add(HandleRef arg0, byte arg1);
  [DllImport(Lib)] public static extern void delete_ByteVectorList(HandleRef arg0);
  [DllImport(Lib)] public static extern void ByteVectorList_push_front(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern void ByteVectorList_push_back(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern void ByteVectorList_RemoveFirst(HandleRef arg0);
  [DllImport(Lib)] public static extern void ByteVectorList_RemoveLast(HandleRef arg0);
  /// <summary>
  /// Unlike the vector collections, the list reports its size as a uint.
  /// </summary>
  [DllImport(Lib)] public static extern uint ByteVectorList_size(HandleRef arg0);
  [DllImport(Lib)] public static extern void ByteVectorList_Clear(HandleRef arg0);
  /// <summary>
  /// Items are reached through raw IntPtr iterators rather than indexes; nothing on the managed
  /// side tracks these pointers, so an iterator is valid only while the native list allows it.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr ByteVectorList_getItem(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern void ByteVectorList_setItem(HandleRef arg0, IntPtr arg1, HandleRef arg2);
  [DllImport(Lib)] public static extern IntPtr ByteVectorList_getFirstIter(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr ByteVectorList_getLastIter(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr ByteVectorList_getNextIter(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern IntPtr ByteVectorList_getPrevIter(HandleRef arg0, IntPtr arg1);
  /// <summary>
  /// insertNode and find return new raw iterators; equals compares two iterators of the same list.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr ByteVectorList_insertNode(HandleRef arg0, IntPtr arg1, HandleRef arg2);
  [DllImport(Lib)] public static extern IntPtr ByteVectorList_find(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern void ByteVectorList_eraseIter(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern void ByteVectorList_deleteIter(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern bool ByteVectorList_equals(HandleRef arg0, IntPtr arg1, IntPtr arg2);
  [DllImport(Lib)] public static extern bool ByteVectorList_Contains(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr new_ByteVectorList();
  [DllImport(Lib)] public static extern void delete_PairByteVectorByteVector(HandleRef arg0);
  /// <summary>
  /// A pair is created empty, from two byte vectors, or from another pair passed by handle.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_PairByteVectorByteVector__SWIG_0();
  [DllImport(Lib)] public static extern IntPtr new_PairByteVectorByteVector__SWIG_1(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr new_PairByteVectorByteVector__SWIG_2(HandleRef arg0);
  [DllImport(Lib)] public static extern void PairByteVectorByteVector_first_set(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr PairByteVectorByteVector_first_get(HandleRef arg0);
  [DllImport(Lib)] public static extern void PairByteVectorByteVector_second_set(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr PairByteVectorByteVector_second_get(HandleRef arg0);
  [DllImport(Lib)] public static extern void delete_StringCollection(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_StringCollection();
  [DllImport(Lib)] public static extern int StringCollection_size(HandleRef arg0);
  /// <summary>
  /// String elements cross as marshaled copies in both directions, so changing a returned string
  /// never changes the native element.
  /// </summary>
  [DllImport(Lib)] public static extern string StringCollection_getitem(HandleRef arg0, int arg1);
  [DllImport(Lib)] public static extern void StringCollection_setitem(HandleRef arg0, int arg1, string arg2);
  [DllImport(Lib)] public static extern void StringCollection_Add(HandleRef arg0, string arg1);
  /// <summary>
  /// The six entries used by UIntCollection: size and index values cross as int, and elements cross
  /// as uint.
  /// </summary>
  [DllImport(Lib)] public static extern void delete_UIntCollection(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_UIntCollection();
  [DllImport(Lib)] public static extern int UIntCollection_size(HandleRef arg0);
  [DllImport(Lib)] public static extern uint UIntCollection_getitem(HandleRef arg0, int arg1);
  [DllImport(Lib)] public static extern void UIntCollection_setitem(HandleRef arg0, int arg1, uint arg2);
  [DllImport(Lib)] public static extern void UIntCollection_Add(HandleRef arg0, uint arg1);
  [DllImport(Lib)] public static extern void UCharCollectionCollection_Add(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// getitem returns a raw pointer to an inner collection, while Add and setitem take one by
  /// handle.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr UCharCollectionCollection_getitem(HandleRef arg0, int arg1);
  [DllImport(Lib)] public static extern void UCharCollectionCollection_setitem(HandleRef arg0, int arg1, HandleRef arg2);
  [DllImport(Lib)] public static extern int UCharCollectionCollection_size(HandleRef arg0);
  [DllImport(Lib)] public static extern void delete_UCharCollectionCollection(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_UCharCollectionCollection();

}

}
