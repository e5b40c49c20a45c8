/*
 * Compares List<T> instances by content. Two lists are equal when they have the same count and
 * each pair at the same index is equal under the item comparer, which defaults to
 * EqualityComparer<T>.Default. The hash XORs the item hashes, so equal lists always hash alike. A
 * lazily created shared Default instance is also provided.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    internal class ValueListEqualityComparer<T> : System.Collections.Generic.EqualityComparer<List<T>>
    {
        private System.Collections.Generic.IEqualityComparer<T> m_ItemComparer;

        public ValueListEqualityComparer() : this(System.Collections.Generic.EqualityComparer<T>.Default)
        {
        }

        public ValueListEqualityComparer(System.Collections.Generic.IEqualityComparer<T> ItemComparer)
        {
            m_ItemComparer = ItemComparer;
        }

        public override bool Equals(List<T> A, List<T> B)
        {
            // Both lists must be non-null, because Count is read directly. A count mismatch
            // returns false before any item is compared.
            if (A.Count != B.Count)
                return false;
            for (int i = 0; i < A.Count; i++)
            {
                if (!m_ItemComparer.Equals(A[i], B[i]))
                    return false;
            }
            return true;
        }

        public override int GetHashCode(List<T> Obj)
        {
            int H = 358090897;
            for (int i = 0; i < Obj.Count; i++)
            {
                // XOR makes the hash independent of item order and lets equal pairs cancel out, so
                // [a, b] and [b, a] hash alike and [a, a] hashes like an empty list. Equal lists
                // still get equal hashes, which is all Equals requires.
                H = H ^ (m_ItemComparer.GetHashCode(Obj[i]));
            }
            return H;
        }

        static ValueListEqualityComparer<T> ms_default;
        public static ValueListEqualityComparer<T> Default
        {
            get
            {
                // Creation is lazy and unlocked, so concurrent first calls may build more than one
                // instance; each behaves identically.
                if (ms_default == null)
                    ms_default = new ValueListEqualityComparer<T>();
                return ms_default;
            }
        }
    }
}
