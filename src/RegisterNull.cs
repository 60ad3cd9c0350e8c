/// <summary>
/// A handler with no arguments, as RegisterBtn takes it.
/// </summary>
public delegate void RegisterNull();
