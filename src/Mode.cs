namespace All_My_Data {
  /// <summary>
  /// The modes FormRecordDetail opens in.
  /// </summary>
  public static class Mode {
    public const int NewRecord = 0;
    public const int EditRecord = 1;
  }
}
