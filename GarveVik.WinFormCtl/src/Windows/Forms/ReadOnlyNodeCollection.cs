/*
 * A list of Node objects that outside code can read, search and sort but not change. Its mutation
 * methods are internal, and the IList<Node> and ICollection<Node> members that would change the
 * list are explicit and do nothing. Items live in an untyped ArrayList and are cast back to Node
 * on read. The enumerator keeps its own index and reads through the collection's indexer on each
 * access, and Sort raises the internal NodeSorted event after reordering.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// The enumerator holds only an index into the owning collection, so each GetEnumerator call
    /// gets an independent position.
    /// </summary>
    internal class ReadOnlyNodeCollectionEnumerator : IEnumerator<Node>
    {
        //==========================================================
        int position;
        ReadOnlyNodeCollection collection;
        
        #region ◇构造函数（ReadOnlyNodeCollectionEnumerator实例化时使用）
        internal ReadOnlyNodeCollectionEnumerator(ReadOnlyNodeCollection owner)
        {
            this.position = -1;
            this.collection = owner;
        }
        #endregion

        #region 公共属性

        #region ◇IEnumerator<Node> 成员
        public Node Current
        {
            // The indexer returns null for an out-of-range index, so Current before the first
            // MoveNext or after the end yields null rather than throwing.
            get { return collection[position]; }
        }

        public void Dispose()
        {
            collection = null;
        }
        #endregion

        #region ◇IEnumerator 成员

        object IEnumerator.Current
        {
            get { return this.Current; }
        }
        #endregion

        #endregion


        #region 函数

        #region ◇IEnumerator 成员
        public bool MoveNext()
        {
            // Advances only while another item exists: with 3 items the positions go 0, 1, 2, and
            // the fourth call returns false with the position left at 2.
            if (position < collection.Count - 1)
            {
                position++;
                return true;
            }
            else
            {
                return false;
            }
        }

        public void Reset()
        {
            position = -1;
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Defines the contents of the nodes of the node tree structure (macro and grouping nodes)
    /// </summary>
    /// <remarks>
    /// 这里说说为什么将ReadOnlyNodeCollection继承自IList<Node>, ICollection<Node>和IEnumerable<Node>
    /// 其原因是为了支持.Net2.0中的类型安全
    /// 
    /// 元素可枚举
    /// a，枚举器继承自泛型的IEnumerable与IEnumerator  
    /// b，在集合类中增加对CLR定义接口IEnumerable的实现，方便调用枚举  
    /// C，增加取得枚举器的方法 GetEnumerator  
    /// 注意：  
    ///  1） 本文的枚举器实现是单一的(简单)，即不能多个元素可以同时枚举，要能够多个元素
    /// 同时枚举，枚举器需要将集合对象传入，使用枚举器自己的内部域记录索引
    ///  2）本文的实现不安全：CLR枚举集合可以完成检测修改集合同时又在枚举集合这种状态，修改
    /// 集合会使枚举失效，CLR检测到会抛出异常
    /// </remarks>
    public class ReadOnlyNodeCollection : IList<Node>, IDisposable
    {
        //==========================================================
        internal event EventHandler NodeSorted;

        /// <summary>
        /// Untyped storage; Contains, the string indexer, Insert and Remove walk it with foreach,
        /// casting each element to Node.
        /// </summary>
        ArrayList list;
        bool disposed;
        //==========================================================
        public ReadOnlyNodeCollection()
        {
            this.list = new ArrayList();
        }
        //==========================================================

        #region << 自动析构 >>
        ~ReadOnlyNodeCollection()
        {
            Dispose(false);
        }
        #endregion

        #region ◇通过内部调用
        internal int Add(Node item)
        {
            // Returns the new item's index; duplicates are allowed.
            return this.list.Add(item);
        }
        internal void Clear()
        {
            this.list.Clear();
        }
        #endregion

        #region ◇IList<Node> 成员
        public bool Contains(Node item)
        {
            foreach (Node node in this.list)
            {
                if (node == item)
                {
                    return true;
                }
            }
            return false;
        }

        public Node this[int index]
        {
            get
            {
                // Out-of-range indexes give null instead of an exception.
                if (index >= 0 && index < this.list.Count)
                {
                    return this.list[index] as Node;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Return the partner Node depend on key value
        /// </summary>
        public Node this[string key]
        {
            get
            {
                foreach (Node nodeItem in this.list)
                {
                    // The first item in list order whose Text or Key equals key wins, so a Text
                    // match on an earlier node hides a Key match on a later one.
                    if (nodeItem.Text == key || nodeItem.Key == key)
                    {
                        return nodeItem;
                    }
                }
                return null;
            }
        }
        #endregion

        #region ◇通过内部调用
        internal int IndexOf(Node item)
        {
            return this.list.IndexOf(item);
        }
        internal void Insert(int index, Node item)
        {
            // Only indexes from 0 to Count - 1 insert; Count itself, which would append, is
            // ignored, so appending must use Add.
            if (index < this.list.Count && index >= 0)
            {
                this.list.Insert(index, item);
            }
        }
        internal void Insert(Node nodeInsertBefore, Node item)
        {
            int i = 0;
            foreach (Node node in this.list)
            {
                if (node == nodeInsertBefore)
                {
                    // Breaking right after the insert matters because the ArrayList enumerator
                    // throws on the next MoveNext once the list has changed. If nodeInsertBefore
                    // is absent, nothing is inserted.
                    this.list.Insert(i, item);
                    break;
                }
                i++;
            }
        }
        internal void Remove(Node item)
        {
            foreach (Node node in this.list)
            {
                if (node == item)
                {
                    // ArrayList.Remove drops the first equal element; the break stops the foreach
                    // before it notices the change.
                    this.list.Remove(item);
                    break;
                }
            }
        }
        public void Sort(IComparer comparer)
        {
            if (this.list != null)
            {
                // NodeSorted is raised only after the order has changed, so handlers see the
                // sorted list.
                this.list.Sort(comparer);
                if (NodeSorted != null)
                {
                    NodeSorted(this, new EventArgs());
                }
            }
        }
        #endregion

        #region ◇IDisposable 成员
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Clearing happens only on an explicit Dispose; the finalizer path just marks the object
        /// disposed. Disposing does not block later use; it only empties the list.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (this.list != null)
                    {
                        this.list.Clear();
                    }
                }
            }
            this.disposed = true;
        }
        #endregion

        #region ◇IList<Node> 成员

        /// <summary>
        /// Through an IList&lt;Node&gt; reference, IndexOf always gives -1 and the indexer gives
        /// null; callers must use the class type to get real results.
        /// </summary>
        int IList<Node>.IndexOf(Node item)
        {
            return -1;
        }
        void IList<Node>.Insert(int index, Node item)
        {
            // Empty.
        }
        void IList<Node>.RemoveAt(int index)
        {
            // Empty.
        }
        Node IList<Node>.this[int index]
        {
            get
            {
                return null;
            }
            set
            {
                // Empty.
            }

        }
        void ICollection<Node>.Add(Node item)
        {
            // Empty.
        }
        void ICollection<Node>.Clear()
        {
            // Empty.
        }
        void ICollection<Node>.CopyTo(Node[] array, int arrayIndex)
        {
            // Empty.
        }

        public int Count
        {
            get { return this.list.Count; }
        }

        public bool IsReadOnly
        {
            // Passes through the ArrayList flag, which is false for the list created in the
            // constructor.
            get { return this.list.IsReadOnly; }
        }

        bool ICollection<Node>.Remove(Node item)
        {
            return false;
        }

        #endregion

        #region ◇IEnumerable<Node> 成员

        public IEnumerator<Node> GetEnumerator()
        {
            return new ReadOnlyNodeCollectionEnumerator(this);
        }

        #endregion

        #region ◇IEnumerable 成员
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion
    }
}
