/*
 * Delegates that write an object to a JsonWriter: generic public, untyped internal.
 */
namespace LitJson{
    public delegate void ExporterFunc<T>(T obj,JsonWriter writer);

    delegate void ExporterFunc(object obj,JsonWriter writer);
}
