/*
 * Pairs a typed value with a display name and exposes the value untyped through ILookupEntry;
 * Equals and GetHashCode use only Value, so entries with equal values but different names compare
 * equal.
 */
namespace Sytebex.Shell.Model
{
  /// <summary>
  /// Container for veritais values.
  /// </summary>
  /// <typeparam name="T">Type of contained value.</typeparam>
  public class LookUpEntry<T> : ILookupEntry
  {
    public LookUpEntry(T value, string name)
    {
      Value = value;
      Name = name;
    }

    public string Name { get; set; }

    public T Value { get; private set; }

    object ILookupEntry.Value
    {
      get { return Value; }
    }

    public override bool Equals(object obj)
    {
      var lookUpEntry = obj as LookUpEntry<T>;

      if (lookUpEntry == null)
        return false;

      return Equals(Value, lookUpEntry.Value);
    }

    public override int GetHashCode()
    {
      // A null Value hashes to 0, which matches Equals treating two null values as equal.
      if (Value == null)
        return 0;

      return Value.GetHashCode();
    }
  }
}
