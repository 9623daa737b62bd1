/*
 * A generic tree in which each node holds a value, a link to its parent, a depth and an ordered
 * list of children. The tree keeps a counter that gives each new node a key, and node equality and
 * hashing use that key alone. SetRoot starts the tree, and Add on a node creates a child one level
 * deeper. Enumerating the tree yields values depth-first, each parent before its children.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace EvveDex {
    public class Tree<T> : IEnumerable<T> {
        public class Node : IEnumerable<T> {
            private readonly Tree <T> _tree;

            private readonly Node _parent;

            private readonly uint _key;

            private readonly T _item;

            private readonly int _depth;

            private readonly LinkedList <Node> _nodes = new LinkedList <Node>();

            public Node (Tree <T> tree, T value, Node parent) {
                _tree = tree;
                // The counter is raised before it is stored, so the first node of a tree gets key
                // 1 and each later node gets the next number.
                _key = tree._keyroot = tree._keyroot + 1;
                _item = value;
                // A root keeps depth 0 and a null parent.
                if (!ReferenceEquals (parent, null)) {
                    _depth = parent.Depth + 1;
                    _parent = parent;
                }
            }

            public static bool Equals (Node n1, Node n2) {
                if (ReferenceEquals (n1, null) || ReferenceEquals (n2, null))
                    return false;
                if (ReferenceEquals (n1, n2))
                    return true;
                // Keys are counted per tree, so nodes of two different trees that got the same
                // number compare equal.
                return n1._key == n2._key;
            }

            public override bool Equals (object obj) { return Equals (this, obj as Node); }

            public override int GetHashCode () { return _key.GetHashCode (); }

            IEnumerator IEnumerable.GetEnumerator () { return GetEnumerator (); }

            /// <summary>
            /// Yields each child's value and then that child's descendants, recursively, but never
            /// this node's own value.
            /// </summary>
            public IEnumerator <T> GetEnumerator () {
                foreach (var node in _nodes) {
                    yield return node.Value;
                    foreach (var n in node) {
                        yield return n;
                    }
                }
            }

            public override string ToString () { return _item.ToString (); }

            public void Clear () { _nodes.Clear (); }

            public T Value { get { return _item; } }

            public int Depth { get { return _depth; } }

            public Node Parent { get { return _parent; } }

            /// <summary>
            /// Returns a fresh copy, so editing the list does not change the node's children.
            /// </summary>
            public IList <Node> Nodes { get { return _nodes.ToList (); } }

            public Node Add (Tree <T> tree, T value) {
                // Returns null and adds nothing when the given tree does not own this node.
                if (!ReferenceEquals (tree, _tree))
                    return null;
                var value1 = new Node (tree, value, this);
                var linkedListNode = _nodes.AddLast (value1);
                return linkedListNode.Value;
            }

            public Node Add (T value) {
                var value1 = new Node (_tree, value, this);
                var linkedListNode = _nodes.AddLast (value1);
                return linkedListNode.Value;
            }

            public void Remove () {
                // A root has no parent to detach from, so it only loses its children and stays the
                // root.
                if (ReferenceEquals (null, _parent))
                    Clear ();
                else
                    _parent._nodes.Remove (this);
            }
        }

        private uint _keyroot;

        private Node _node;

        public Node SetRoot (T value) {
            // Replacing the root drops the old nodes, but the key counter keeps counting.
            _node = new Node (this, value, null);
            return _node;
        }

        public void Clear () {
            if (!ReferenceEquals (_node, null)) {
                _node.Clear ();
                _node = null;
            }
        }

        public IEnumerator <T> GetEnumerator () {
            if (_node != null) {
                // The root's own value comes first, because node enumeration covers only
                // descendants.
                yield return _node.Value;
                foreach (var n in _node) {
                    yield return n;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator () { return GetEnumerator (); }
    }
}
