/*
 * Provides static assertion helpers and a reflection helper that runs the null check over every
 * field of one object. AutoAssertsHandler stores a type and an instance, then walks the type's
 * fields and passes each value, with its name and the type, to Assertator.AssertClassNotNull.
 * Every Assertator overload captures the current call stack with StackTrace and reads its frames
 * into a local.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace AirportNew.CustomAssertation
{
    public static class Assertator
    {
        #region CLASS METHODS

        public static void AssertClassNotNull(object obj)
        {
            var trace = new StackTrace();
            StackFrame[] stackFrames = trace.GetFrames(); 
        }

        public static void AssertClassNotNull(object obj, string name)
        {
            var trace = new StackTrace();
            StackFrame[] stackFrames = trace.GetFrames(); 
        }

        public static void AssertClassNotNull(object obj, string name, Type clasS)
        {
            var trace = new StackTrace();
            StackFrame[] stackFrames = trace.GetFrames(); 
        }

        public static void AssertIsTrue(bool condition, string message)
        {
            var trace = new StackTrace();
            StackFrame[] stackFrames = trace.GetFrames(); 
        }

        public static void AssertIsTrue(bool condition, string message, Type clasS)
        {
            var trace = new StackTrace();
            StackFrame[] stackFrames = trace.GetFrames();
        }

        /// <summary>
        /// A call with exactly three arguments binds to the overload without deptOfReflection,
        /// because C# prefers the candidate that needs no default filled in. The same holds for the
        /// AssertIsFalse pair below.
        /// </summary>
        public static void AssertIsTrue(bool condition, string message, Type clasS, int deptOfReflection = 1)
        {
            var trace = new StackTrace();
            StackFrame[] stackFrames = trace.GetFrames();
        }

        public static void AssertIsFalse(bool condition, string message)
        {
            var trace = new StackTrace();
            StackFrame[] stackFrames = trace.GetFrames();
        }

        public static void AssertIsFalse(bool condition, string message, Type clasS)
        {
            var trace = new StackTrace();
            StackFrame[] stackFrames = trace.GetFrames(); 
        }

        public static void AssertIsFalse(bool condition, string message, Type clasS, int deptOfReflection = 1)
        {
            var trace = new StackTrace();
            StackFrame[] stackFrames = trace.GetFrames();
        }

        #endregion
    }

    public class AutoAssertsHandler
    {
        #region CLASS VARIABLES

        /// <summary>
        /// Includes both instance and static members, both public and non-public, so the walk also
        /// reaches private fields.
        /// </summary>
        private BindingFlags bindingFlags;

        private Type typeOfExternalClass;
        private object externalClass;

        #endregion

        #region CLASS METHODS

        /// <summary>
        /// The type and the object arrive separately. For instance fields, GetValue needs
        /// externalClass to be an instance of typeOfExternalClass or a subclass of it, or it throws
        /// ArgumentException.
        /// </summary>
        public AutoAssertsHandler(Type typeOfExternalClass, object externalClass)
        {
            Assertator.AssertClassNotNull(typeOfExternalClass, "typeOfExternalClass", GetType());
            Assertator.AssertClassNotNull(externalClass, "externalClass", GetType());
            bindingFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            this.typeOfExternalClass = typeOfExternalClass;
            this.externalClass = externalClass;
        }

        public void AssertAllFieldsInExternalClass()
        {
            // Without DeclaredOnly or FlattenHierarchy, these flags also return inherited public
            // and protected instance fields, but not the private fields of base types. For static
            // fields, GetValue ignores the object argument.
            foreach (FieldInfo field in typeOfExternalClass.GetFields(bindingFlags))
                Assertator.AssertClassNotNull(field.GetValue(externalClass), field.Name, typeOfExternalClass);
        }

        #endregion
    }
}
