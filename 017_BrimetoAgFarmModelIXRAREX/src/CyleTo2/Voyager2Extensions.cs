namespace CyleTo2
{
  /// <summary>
  /// Extensions that help go through the API easier. Supplemental commands that shouldn't be in the API, because they don't really add extra functionality.
  /// </summary>
  /// <example>Farm.GetField("suid");</example>
  public static class Voyager2Extensions
  {
    /// <summary>
    /// Gets the field.
    /// </summary>
    /// <param name="farm">The IXRAREX farm.</param>
    /// <param name="suid">The SUID.</param>
    public static ICNHV2Field GetField(this ICNHV2Farm farm, string suid)
    {
      ICNHV2Field field = null;

      // A null farm gives null rather than throwing. The lookup takes its arguments by ref because
      // the API requires it.
      if (farm == null || !farm.FieldCollection.IsFieldInColl(ref suid, ref field))
      {
        return null;
      }

      return field;
    }
    public static ICNHV2Prescription GetRx(this ICNHV2Field field, string suid)
    {
      ICNHV2Prescription rx = null;

      // A null field or an unknown SUID gives null.
      if (field == null || !field.PrescriptionCollection.IsPrescriptionInColl(ref suid, ref rx))
      {
        return null;
      }
      return rx;
    }
  }
}
