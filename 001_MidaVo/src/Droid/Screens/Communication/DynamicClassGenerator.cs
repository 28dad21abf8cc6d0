/*
 * Generates at runtime a class whose public read/write properties mirror the columns of a SQLite
 * result set, then turns rows into instances of it. ConvertToList reads the first row, asks
 * CreateDynamicType for a type built from the reader's column names and field types, and fills one
 * object per row through PopulateObject, which matches properties to columns by name with
 * reflection. Types are cached in a static dictionary keyed by a column signature, so results with
 * the same shape reuse one type. Each new type is defined in its own run-only dynamic assembly
 * with a GUID-based name.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using Mono.Data.Sqlite;
using System;
using System.Linq;

namespace MidaVo.Droid.Screens.Communication
{
    public class DynamicClassGenerator
    {
        /// <summary>
        /// Holds generated types for the life of the process, keyed by the signature built in
        /// CreateDynamicType.
        /// </summary>
        private static Dictionary<string, Type> _generatedTypes = new Dictionary<string, Type>();

        public static Type CreateDynamicType(SqliteDataReader reader)
        {
            var columns = new List<(string Name, Type Type)>();

            for (int i = 0; i < reader.FieldCount; i++)
            {
                var columnName = reader.GetName(i);
                var columnType = reader.GetFieldType(i);
                columns.Add((columnName, columnType));
            }

            // The signature joins each column name with its type name, e.g. columns Id (Int64) and
            // Nome (String) give "IdInt64_NomeString"; column order counts, so the same columns in
            // another order produce a new type.
            var typeSignature = string.Join("_", columns.Select(p => p.Name + p.Type.Name));

            if (_generatedTypes.ContainsKey(typeSignature))
            {
                return _generatedTypes[typeSignature];
            }

            var assemblyName = new AssemblyName("DynamicAssembly");
            var assemblyBuilder = AssemblyBuilder.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);
            var moduleBuilder = assemblyBuilder.DefineDynamicModule("DynamicModule");
            // The GUID suffix gives each generated type a distinct name, since every call that
            // reaches here defines a fresh assembly and module.
            var typeBuilder = moduleBuilder.DefineType($"DynamicType_{Guid.NewGuid():N}", TypeAttributes.Public);

            foreach (var column in columns)
            {
                CreateProperty(typeBuilder, column.Name, column.Type);
            }

            // No constructor is defined, so CreateType supplies the public parameterless one that
            // Activator.CreateInstance needs in PopulateObject.
            var type = typeBuilder.CreateType();
            _generatedTypes[typeSignature] = type;

            return type;
        }

        private static void CreateProperty(TypeBuilder typeBuilder, string propertyName, Type propertyType)
        {
            // The backing field is the lowercased name with an underscore, e.g. "Nome" becomes
            // "_nome".
            var fieldBuilder = typeBuilder.DefineField($"_{propertyName.ToLower()}", propertyType, FieldAttributes.Private);

            var propertyBuilder = typeBuilder.DefineProperty(propertyName, PropertyAttributes.HasDefault, propertyType, null);
            // Getter IL: load this, read the backing field, return it; SpecialName and HideBySig
            // follow the usual accessor layout so reflection sees a normal property.
            var getMethodBuilder = typeBuilder.DefineMethod($"get_{propertyName}", MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig, propertyType, Type.EmptyTypes);
            var getIL = getMethodBuilder.GetILGenerator();
            getIL.Emit(OpCodes.Ldarg_0);
            getIL.Emit(OpCodes.Ldfld, fieldBuilder);
            getIL.Emit(OpCodes.Ret);

            // Setter IL: load this and the incoming value, store it into the backing field, return
            // void.
            var setMethodBuilder = typeBuilder.DefineMethod($"set_{propertyName}", MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig, null, new[] { propertyType });
            var setIL = setMethodBuilder.GetILGenerator();
            setIL.Emit(OpCodes.Ldarg_0);
            setIL.Emit(OpCodes.Ldarg_1);
            setIL.Emit(OpCodes.Stfld, fieldBuilder);
            setIL.Emit(OpCodes.Ret);

            // Attaching the accessors lets PropertyInfo.SetValue in PopulateObject write through
            // them.
            propertyBuilder.SetGetMethod(getMethodBuilder);
            propertyBuilder.SetSetMethod(setMethodBuilder);
        }

        public static List<object> ConvertToList(SqliteDataReader reader)
        {
            var list = new List<object>();
            // The first Read both checks for data and positions the reader on a row before the
            // type is built; an empty result returns an empty list without defining a type.
            if (!reader.Read())
            {
                return list; // Early exit if there's no data
            }

            var type = CreateDynamicType(reader);
            // The row already consumed by the first Read becomes the first object here, so the
            // loop below starts at the second row.
            object obj = PopulateObject(reader, type);
            list.Add(obj);

            while (reader.Read())
            {
                try
                {
                    obj = PopulateObject(reader, type);
                    list.Add(obj);
                }
                catch (Exception)
                {
                    throw;
                }

            }
            return list;
        }

        private static object PopulateObject(SqliteDataReader reader, Type type)
        {
            var obj = Activator.CreateInstance(type);
            // The generated type has one property per column, so each name lookup below finds a
            // column of the same name.
            var properties = type.GetProperties();

            foreach (var prop in properties)
            {
                try
                {
                    var ordinal = reader.GetOrdinal(prop.Name);
                    // SQL NULL columns are skipped, leaving the property at its default: null for
                    // reference types, zero or false for value types.
                    if (!reader.IsDBNull(ordinal))
                    {
                        var value = reader.IsDBNull(ordinal) ? null : reader.GetValue(ordinal);
                        prop.SetValue(obj, value);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }

            return obj;
        }
    }

}
