/// <summary>
/// Declares a memberless class, visible only within its own assembly.
/// </summary>
internal class	InternalIndexJobUtil
{
}
