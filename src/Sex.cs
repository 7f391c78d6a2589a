namespace OCA
{
  /// <summary>
  /// Пол
  /// </summary>
  public enum Sex
  {
    /// <summary>
    /// Мужской
    /// </summary>
    Male = 0,

    /// <summary>
    /// Женский
    /// </summary>
    Female = 1
  }
}
