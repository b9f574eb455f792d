/*
 * Presents a native list of ByteVector values as a .NET ICollection with a linked-list style API.
 * Every operation goes through lla_std_typesPINVOKE with the list handle. Positions are native
 * iterator pointers carried by ByteVectorListNode objects, created anew on each First, Last, Next
 * or Previous access. Because of that, positions are compared through the native equals call
 * rather than by reference. A node is either attached, holding an iterator, or detached, holding
 * only a managed value until an Add method inserts it. ByteVectorListEnumerator walks the nodes
 * through Next and compares Count with a snapshot taken at creation.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

public class ByteVectorList : global::System.Collections.Generic.ICollection<ByteVector>, global::System.Collections.Generic.IEnumerable<ByteVector>, global::System.Collections.IEnumerable, System.IDisposable {
  internal global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper created the native list, as the public constructors do; Dispose
  /// deletes the native list only then.
  /// </summary>
  protected bool swigCMemOwn;

  internal ByteVectorList(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(ByteVectorList obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~ByteVectorList() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        // Clearing the flag and zeroing the handle make a second Dispose, for example from the
        // finalizer, skip the delete.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          lla_std_typesPINVOKE.delete_ByteVectorList(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Chains to this() so an owned empty native list exists first, then appends each element in
  /// enumeration order. foreach casts each element, so a non-ByteVector element throws
  /// InvalidCastException and leaves the earlier ones appended.
  /// </summary>
  public ByteVectorList(global::System.Collections.IEnumerable c) : this() {
    if (c == null)
      throw new global::System.ArgumentNullException("c");
    foreach (ByteVector element in c) {
      this.AddLast(element);
    }
  }

  public sealed class ByteVectorListNode {
    /// <summary>
    /// Set only by the attached-node constructor; a node built from a value has no list.
    /// </summary>
    internal ByteVectorList list;
    /// <summary>
    /// Native iterator pointer; meaningful only while inlist is true.
    /// </summary>
    internal global::System.IntPtr iter;
    /// <summary>
    /// Holds the value of a detached node until an Add method pushes it into the native list.
    /// </summary>
    internal ByteVector csharpvalue;
    /// <summary>
    /// Chooses the mode of the node: an iterator into a list when true, a pending managed value
    /// when false.
    /// </summary>
    internal bool inlist;

    public ByteVectorListNode(ByteVector value) {
      csharpvalue = value;
      inlist = false;
    }

    internal ByteVectorListNode(global::System.IntPtr _iter, ByteVectorList _list) {
      list = _list;
      iter = _iter;
      inlist = true;
    }

    public ByteVectorList List {
      get {
        return list;
      }
    }

    public ByteVectorListNode Next {
      get {
        // The next iterator is fetched twice, once to test for the end and once to build the node;
        // a zero pointer marks the end and yields null.
        if (list.getNextIter(iter) == global::System.IntPtr.Zero)
          return null;
        else
          return new ByteVectorListNode(list.getNextIter(iter), list);
      }
    }

    public ByteVectorListNode Previous {
      get {
        if (list.getPrevIter(iter) == global::System.IntPtr.Zero)
          return null;
        else
          return new ByteVectorListNode(list.getPrevIter(iter), list);
      }
    }

    public ByteVector Value {
      get {
        // Reads through the iterator on each access, so it reflects the current native element
        // rather than a cached value.
        return list.getItem(iter);
      }
      set {
        list.setItem(iter, value);
      }
    }

    public static bool operator ==(ByteVectorListNode node1, ByteVectorListNode node2) {
      // Casting to object compares references, so these null tests do not recurse into this
      // operator.
      if ((object)node1 == null && (object)node2 == null) return true;
      if ((object)node1 == null || (object)node2 == null) return false;
      return node1.Equals(node2);
    }

    public static bool operator !=(ByteVectorListNode node1, ByteVectorListNode node2) {
      // These null tests use the overloaded == above, which handles nulls by reference.
      if (node1 == null && node2 == null) return false;
      if (node1 == null || node2 == null) return true;
      return !node1.Equals(node2);
    }

    public bool Equals(ByteVectorListNode node) {
      if (node == null) return false;
      // If either node is detached there is no iterator to compare, so only the very same object
      // counts as equal; the object cast selects reference equality.
      if (!node.inlist || !this.inlist) return this == (object)node;
      // Two attached nodes are equal when native code reports their iterators equal, even if they
      // are distinct wrappers from separate Next calls.
      return list.equals(iter, node.iter);
    }

    public override bool Equals(object node) { return Equals((ByteVectorListNode) node); }

    public override int GetHashCode() {
      // Detached example: hash = 13 * 7 + csharpvalue.GetHashCode(), which is 91 plus that hash.
      // An attached node folds in the list, value, next and previous iterator hashes in that
      // order, multiplying by 7 at each step.
      int hash = 13;
      if (inlist) {
        hash = hash * 7 + list.GetHashCode();
        hash = hash * 7 + Value.GetHashCode();
        hash = hash * 7 + list.getNextIter(iter).GetHashCode();
        hash = hash * 7 + list.getPrevIter(iter).GetHashCode();
      } else {
        hash = hash * 7 + csharpvalue.GetHashCode();
      }
      return hash;
    }

    public void Dispose() {
      // Hands the iterator back to the owning list for native release.
      list.deleteIter(iter);
    }
  }

  public sealed class ByteVectorListEnumerator : global::System.Collections.IEnumerator, global::System.Collections.Generic.IEnumerator<ByteVector>, System.IDisposable {
    private ByteVectorList collectionRef;
    private ByteVectorListNode currentNode;
    /// <summary>
    /// -1 after Reset or Dispose, 0 before the first MoveNext, then one per advance, and Count + 1
    /// once the end is passed.
    /// </summary>
    private int currentIndex;
    /// <summary>
    /// The Value read by the last successful MoveNext; null before the first one.
    /// </summary>
    private object currentObject;
    /// <summary>
    /// Count at creation, used by Reset to detect changes and by Current to detect the finished
    /// state.
    /// </summary>
    private int currentSize;

    public ByteVectorListEnumerator(ByteVectorList collection) {
      collectionRef = collection;
      currentNode = collection.First;
      currentIndex = 0;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    // Type-safe iterator Current
    public ByteVector Current {
      get {
        // The checks run in this order: not started after Reset or Dispose, finished once MoveNext
        // passed the end, then a null currentObject. currentObject is also null before the first
        // MoveNext, so reading Current then reports a modified collection.
        if (currentIndex == -1)
          throw new global::System.InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize)
          throw new global::System.InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new global::System.InvalidOperationException("Collection modified.");
        return (ByteVector)currentObject;
      }
    }

    // Type-unsafe IEnumerator.Current
    object global::System.Collections.IEnumerator.Current {
      get {
        return Current;
      }
    }

    public bool MoveNext() {
      // Worked case with two elements: two calls move currentIndex to 1 and 2. The third finds no
      // node and sets currentIndex to 3 (Count 2 + 1), which exceeds currentSize 2, so Current
      // then throws "Enumeration finished."
      if (currentNode == null) {
        currentIndex = collectionRef.Count + 1;
        return false;
      }

      currentIndex++;
      // The value is read before advancing, so Current is the element just left and currentNode
      // already points at the next one.
      currentObject = currentNode.Value;
      currentNode = currentNode.Next;
      return true;
    }

    public void Reset() {
      currentIndex = -1;
      currentObject = null;
      // The fields are reset first, then a change in Count since creation throws.
      if (collectionRef.Count != currentSize) {
        throw new global::System.InvalidOperationException("Collection modified.");
      }
    }

    public void Dispose() {
        currentIndex = -1;
        currentObject = null;
    }
  }

  public bool IsReadOnly {
    get {
      return false;
    }
  }

  public int Count {
    get {
        // The native size is unsigned and is cast to int for the ICollection contract.
        return (int)size();
    }
  }

  public ByteVectorListNode First {
    get {
      // An empty list yields null instead of wrapping an iterator.
      if (Count == 0)
        return null;
      return new ByteVectorListNode(getFirstIter(), this);
    }
  }

  public ByteVectorListNode Last {
    get {
      if (Count == 0)
        return null;
      return new ByteVectorListNode(getLastIter(), this);
    }
  }

  public ByteVectorListNode AddFirst(ByteVector value) {
    // After push_front the new element is first, so the first iterator is fetched to build the
    // returned node.
    push_front(value);
    return new ByteVectorListNode(getFirstIter(), this);
  }

  public void AddFirst(ByteVectorListNode newNode) {
    ValidateNewNode(newNode);

    // Only detached nodes can be inserted; an attached node throws. On success the node's iter and
    // inlist are updated in place.
    if (!newNode.inlist) {
      push_front(newNode.csharpvalue);
      newNode.iter = getFirstIter();
      newNode.inlist = true;
    } else {
      throw new global::System.InvalidOperationException("The " + newNode.GetType().Name + " node already belongs to a " + GetType().Name);
    }
  }

  public ByteVectorListNode AddLast(ByteVector value) {
    push_back(value);
    return new ByteVectorListNode(getLastIter(), this);
  }

  public void AddLast(ByteVectorListNode newNode) {
    ValidateNewNode(newNode);

    if (!newNode.inlist) {
      push_back(newNode.csharpvalue);
      newNode.iter = getLastIter();
      newNode.inlist = true;
    } else {
      throw new global::System.InvalidOperationException("The " + newNode.GetType().Name + " node already belongs to a " + GetType().Name);
    }
  }

  public ByteVectorListNode AddBefore(ByteVectorListNode node, ByteVector value) {
    // Unlike the node overload, this one skips ValidateNode, so node must be non-null and attached
    // for node.iter to be meaningful.
    return new ByteVectorListNode(insertNode(node.iter, value), this);
  }

  public void AddBefore(ByteVectorListNode node, ByteVectorListNode newNode) {
    ValidateNode(node);
    ValidateNewNode(newNode);

    if (!newNode.inlist) {
      newNode.iter = insertNode(node.iter, newNode.csharpvalue);
      newNode.inlist = true;
    } else {
      throw new global::System.InvalidOperationException("The " + newNode.GetType().Name + " node already belongs to a " + GetType().Name);
    }
  }

  public ByteVectorListNode AddAfter(ByteVectorListNode node, ByteVector value) {
    // The code steps to node.Next before calling insertNode, the same call AddBefore makes with
    // node's own iterator. When node equals Last there is no next node, so the value is appended
    // instead; the comparison goes through native iterator equality.
    if (node == Last)
      return AddLast(value);
    node = node.Next;
    return new ByteVectorListNode(insertNode(node.iter, value), this);
  }

  public void AddAfter(ByteVectorListNode node, ByteVectorListNode newNode) {
    ValidateNode(node);
    ValidateNewNode(newNode);

    if (!newNode.inlist) {
      if (node == Last)
        AddLast(newNode);
      else {
        node = node.Next;
        newNode.iter = insertNode(node.iter, newNode.csharpvalue);
        newNode.inlist = true;
      }
    } else {
      throw new global::System.InvalidOperationException("The " + newNode.GetType().Name + " node already belongs to a " + GetType().Name);
    }
  }

  public void Add(ByteVector value) {
    AddLast(value);
  }

  public bool Remove(ByteVector value) {
    // When native find reports no match, this returns false and leaves the list unchanged.
    ByteVectorListNode node = Find(value);
    if (node == null)
      return false;
    Remove(node);
    return true;
  }

  public void Remove(ByteVectorListNode node) {
    ValidateNode(node);
    // ValidateNode rejects null, detached or foreign nodes before the iterator is erased.
    eraseIter(node.iter);
  }

  public ByteVectorListNode Find(ByteVector value) {
    // A zero iterator from native find means no match.
    global::System.IntPtr iter = find(value);
    if (iter != global::System.IntPtr.Zero) {
      return new ByteVectorListNode(iter, this);
    }
    return null;
  }

  public void CopyTo(ByteVector[] array, int index) {
    if (array == null)
      throw new global::System.ArgumentNullException("array");
    // An index equal to array.Length passes this check. Nothing compares the space left with
    // Count, so a short array throws IndexOutOfRangeException at the first write past its end.
    if (index < 0 || index > array.Length)
      throw new global::System.ArgumentOutOfRangeException("index", "Value is less than zero");
    if (array.Rank > 1)
      throw new global::System.ArgumentException("Multi dimensional array.", "array");
    ByteVectorListNode currentNode = this.First;
    if (currentNode != null) {
      do {
        // Each entry is the wrapper that getItem builds with ownership false around the native
        // element.
        array[index++] = currentNode.Value;
        currentNode = currentNode.Next;
      } while (currentNode != null);
    }
  }

  internal void ValidateNode(ByteVectorListNode node) {
    if (node == null) {
      throw new global::System.ArgumentNullException("node");
    }

    // node.list is compared with this by reference, so a node from another list is rejected even
    // if it is attached.
    if (!node.inlist || node.list != this) {
      throw new global::System.InvalidOperationException("node");
    }
  }

  /// <summary>
  /// New nodes are checked only for null; the Add methods themselves reject nodes that are already
  /// attached.
  /// </summary>
  internal void ValidateNewNode(ByteVectorListNode node) {
    if (node == null) {
      throw new global::System.ArgumentNullException("node");
    }
  }

  global::System.Collections.Generic.IEnumerator<ByteVector> global::System.Collections.Generic.IEnumerable<ByteVector>.GetEnumerator() {
    return new ByteVectorListEnumerator(this);
  }

  global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
    return new ByteVectorListEnumerator(this);
  }

  /// <summary>
  /// The public overload returns the concrete enumerator type, which foreach picks over the
  /// interface versions; all three build the same enumerator.
  /// </summary>
  public ByteVectorListEnumerator GetEnumerator() {
    return new ByteVectorListEnumerator(this);
  }

  private void push_front(ByteVector x) {
    lla_std_typesPINVOKE.ByteVectorList_push_front(swigCPtr, ByteVector.getCPtr(x));
if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
  }

  private void push_back(ByteVector x) {
    lla_std_typesPINVOKE.ByteVectorList_push_back(swigCPtr, ByteVector.getCPtr(x));
if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveFirst() {
    // RemoveFirst, RemoveLast and Clear call native code without the pending-exception check that
    // push_front and push_back perform.
    lla_std_typesPINVOKE.ByteVectorList_RemoveFirst(swigCPtr);
  }

  public void RemoveLast() {
    lla_std_typesPINVOKE.ByteVectorList_RemoveLast(swigCPtr);
  }

  private uint size() {
    uint ret = lla_std_typesPINVOKE.ByteVectorList_size(swigCPtr);
    return ret;
  }

  public void Clear() {
    lla_std_typesPINVOKE.ByteVectorList_Clear(swigCPtr);
  }

  private ByteVector getItem(global::System.IntPtr iter) {
    // Ownership false means disposing the returned ByteVector leaves the list element in place.
    ByteVector ret = new ByteVector(lla_std_typesPINVOKE.ByteVectorList_getItem(swigCPtr, iter), false);
    return ret;
  }

  private void setItem(global::System.IntPtr iter, ByteVector val) {
    lla_std_typesPINVOKE.ByteVectorList_setItem(swigCPtr, iter, ByteVector.getCPtr(val));
if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
  }

  private global::System.IntPtr getFirstIter() {
    global::System.IntPtr ret = lla_std_typesPINVOKE.ByteVectorList_getFirstIter(swigCPtr);
    return ret;
  }

  private global::System.IntPtr getLastIter() {
    global::System.IntPtr ret = lla_std_typesPINVOKE.ByteVectorList_getLastIter(swigCPtr);
    return ret;
  }

  private global::System.IntPtr getNextIter(global::System.IntPtr iter) {
    global::System.IntPtr ret = lla_std_typesPINVOKE.ByteVectorList_getNextIter(swigCPtr, iter);
    return ret;
  }

  private global::System.IntPtr getPrevIter(global::System.IntPtr iter) {
    global::System.IntPtr ret = lla_std_typesPINVOKE.ByteVectorList_getPrevIter(swigCPtr, iter);
    return ret;
  }

  public global::System.IntPtr insertNode(global::System.IntPtr iter, ByteVector value) {
    // The returned iterator pointer is what AddBefore and AddAfter store in or wrap as the new
    // node.
    global::System.IntPtr ret = lla_std_typesPINVOKE.ByteVectorList_insertNode(swigCPtr, iter, ByteVector.getCPtr(value));
if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private global::System.IntPtr find(ByteVector value) {
    global::System.IntPtr ret = lla_std_typesPINVOKE.ByteVectorList_find(swigCPtr, ByteVector.getCPtr(value));
if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void eraseIter(global::System.IntPtr iter) {
    lla_std_typesPINVOKE.ByteVectorList_eraseIter(swigCPtr, iter);
  }

  private void deleteIter(global::System.IntPtr iter) {
    lla_std_typesPINVOKE.ByteVectorList_deleteIter(swigCPtr, iter);
  }

  public bool equals(global::System.IntPtr iter1, global::System.IntPtr iter2) {
    // Native comparison of two iterator pointers; it decides equality for attached nodes in
    // ByteVectorListNode.Equals.
    bool ret = lla_std_typesPINVOKE.ByteVectorList_equals(swigCPtr, iter1, iter2);
    return ret;
  }

  public bool Contains(ByteVector value) {
    bool ret = lla_std_typesPINVOKE.ByteVectorList_Contains(swigCPtr, ByteVector.getCPtr(value));
if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Creates an empty native list owned by this wrapper; the IEnumerable constructor chains here
  /// first.
  /// </summary>
  public ByteVectorList() : this(lla_std_typesPINVOKE.new_ByteVectorList(), true) {
  }

}

}
