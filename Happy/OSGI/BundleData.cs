/*
 * Holds the assembly of one bundle, refuses a null one, and compares and hashes by that assembly
 * alone, so two instances made from the same assembly are equal and share a hash code.
 */
using System;
using System.Reflection;
using Happy.DesignByContract;

namespace Happy.OSGI
{
    /// <summary>
    /// Bundle数据。
    /// </summary>
    public sealed class BundleData : IEquatable<BundleData>
    {
        public BundleData(Assembly assembly)
        {
            Check.RequireNotNull(assembly, "assembly");
            Assembly = assembly;
        }

        /// <summary>
        /// 模块程序集。
        /// </summary>
        public Assembly Assembly { get; private set; }

        public bool Equals(BundleData other)
        {
            if (other == null)
                return false;
            if (Assembly == other.Assembly)
                return true;

            return false; 
        }

        public override bool Equals(object obj)
        {
            // A non-BundleData argument turns into a null other, which Equals(BundleData) reports
            // as unequal.
            var other = obj as BundleData;
            if (obj == null)
                return false;
            return Equals(other);
        }

        public override int GetHashCode()
        {
            return Assembly.GetHashCode();
        }

        public static bool operator ==(BundleData left, BundleData right)
        {
            // With a null side, object.Equals decides: two nulls are equal and one null alone is
            // not.
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return Equals(left, right);
            return left.Equals(right);
        }

        public static bool operator !=(BundleData left, BundleData right)
        {
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return !Equals(left, right);
            return !left.Equals(right);
        }
    }
}
