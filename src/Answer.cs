namespace OCA
{
  /// <summary>
  /// Ответ
  /// </summary>
  public enum Answer
  {
    /// <summary>
    /// Да
    /// </summary>
    Yes = 1,

    /// <summary>
    /// Не знаю
    /// </summary>
    Maybe = 2,

    /// <summary>
    /// Нет
    /// </summary>
    No = 0,
  }
}
