/*
 * Declares a contract that lists a struct type's values and maps each one to an int index.
 */
namespace EnumerationHelper
{
    public interface IntEnum<T> where T : struct
    {
        T[] getEnums();
        int getIndex(T e);
    }
}
