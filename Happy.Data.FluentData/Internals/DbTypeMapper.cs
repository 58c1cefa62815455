using FluentData;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Happy.Data.FluentData.Internals
{
    /// <summary>
    /// 数据库类型映射。
    /// </summary>
    internal static class DbTypeMapper
    {
        /// <summary>
        /// 获取用于映射的 .NET 数据类型与数据库数据类型之间的关系。
        /// </summary>
        private static Dictionary<Type, DataTypes> _Types;

        /// <summary>
        /// 从 .NET 类型映射为数据库类型。
        /// </summary>
        /// <param name="clrType">.NET 类型。</param>
        /// <returns>数据库类型。</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static DataTypes GetDbTypeForClrType(Type clrType)
        {
            // The table is built on the first call and reused by every later call. Calls are
            // serialized, so no caller sees a table that is still being filled.
            if (_Types == null)
            {
                //实例化映射
                _Types = new Dictionary<Type, DataTypes>();

                _Types.Add(typeof(Int16), DataTypes.Int16);
                // Lookup is by exact Type, so each nullable form needs its own entry. Each one
                // maps to the same database type as its plain form.
                _Types.Add(typeof(Int16?), DataTypes.Int16);

                _Types.Add(typeof(Int32), DataTypes.Int32);
                _Types.Add(typeof(Int32?), DataTypes.Int32);

                _Types.Add(typeof(Int64), DataTypes.Int64);
                _Types.Add(typeof(Int64?), DataTypes.Int64);

                _Types.Add(typeof(String), DataTypes.String);

                _Types.Add(typeof(DateTime), DataTypes.DateTime);
                _Types.Add(typeof(DateTime?), DataTypes.DateTime);

                _Types.Add(typeof(Decimal), DataTypes.Decimal);
                _Types.Add(typeof(Decimal?), DataTypes.Decimal);

                _Types.Add(typeof(Guid), DataTypes.Guid);
                _Types.Add(typeof(Guid?), DataTypes.Guid);

                _Types.Add(typeof(bool), DataTypes.Boolean);
                _Types.Add(typeof(bool?), DataTypes.Boolean);

                _Types.Add(typeof(char), DataTypes.String);
                // Both char and DBNull map to String.
                _Types.Add(typeof(DBNull), DataTypes.String);
                _Types.Add(typeof(Single), DataTypes.Single);
                _Types.Add(typeof(Single?), DataTypes.Single);
                _Types.Add(typeof(double), DataTypes.Double);
                _Types.Add(typeof(double?), DataTypes.Double);
            }
            // Types not listed here, e.g. byte or byte[], fall back to Object.
            if (!_Types.ContainsKey(clrType))
            {
                return DataTypes.Object;
            }
            return _Types[clrType];
        }
    }
}
