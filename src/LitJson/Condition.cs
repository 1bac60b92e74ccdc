/*
 * Five internal conditions: in an array, in an object, not a property, property, value.
 */
namespace LitJson{
    internal enum Condition{
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }
}
