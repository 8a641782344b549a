/// <summary>
/// One static field shares the current popup; the finished menu entry animation sets Menu.
/// </summary>
public enum ePOPUP {
  None,
  Menu
}

public static class StaticVariables {
  public static ePOPUP mPopUpState;
}
