using System;
using System.Runtime.Serialization;

namespace QuanoZa
{
    /// <summary>
    /// Lets a formatter make only the given types and arrays of them, so a file read with it can
    /// create no other type.
    /// </summary>
    class AllowedTypesBinder : SerializationBinder
    {
        private readonly Type[] _types;

        public AllowedTypesBinder(params Type[] types)
        {
            _types = types;
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            foreach (Type type in _types)
            {
                if (typeName == type.FullName)
                {
                    return type;
                }
                if (typeName == type.FullName + "[]")
                {
                    return type.MakeArrayType();
                }
            }
            throw new SerializationException(string.Format("The type {0} is not read from this file.", typeName));
        }
    }
}
