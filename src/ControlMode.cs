/// <summary>
/// Control schemes numbered from one, so the default value zero matches neither member.
/// </summary>
public enum ControlMode {
	simple = 1,
	touch = 2,
}
