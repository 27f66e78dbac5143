/*
 * Generic factory contracts with zero to three arguments, all deriving from the non-generic
 * IFactory so that they can be handled under one type. The type parameters list the arguments
 * first and the produced type last, so IFactory<int, Foo> creates a Foo from an int.
 */
namespace Zenject
{
    /// <summary>
    /// Represents an object that can create other objects at runtime.
    /// </summary>
    public interface IFactory<TValue> : IFactory
    {
        TValue Create();
    }

    /// <summary>
    /// Represents an object that can create other objects at runtime 
    /// with 1 argument.
    /// </summary>
    public interface IFactory<TParam1, TValue> : IFactory
    {
        TValue Create(TParam1 param);
    }

    /// <summary>
    /// Represents an object that can create other objects at runtime 
    /// with 2 arguments.
    /// </summary>
    public interface IFactory<TParam1, TParam2, TValue> : IFactory
    {
        TValue Create(TParam1 param1, TParam2 param2);
    }

    /// <summary>
    /// Represents an object that can create other objects at runtime 
    /// with 3 arguments.
    /// </summary>
    public interface IFactory<TParam1, TParam2, TParam3, TValue> : IFactory
    {
        /// <summary>
        /// The widest overload here takes three arguments.
        /// </summary>
        TValue Create(TParam1 param1, TParam2 param2, TParam3 param3);
    }
}
