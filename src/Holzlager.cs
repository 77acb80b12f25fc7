/// <summary>
/// Das gemeinsame Holzlager, das der MainInstaller einmal für alle bindet.
/// </summary>
public class Holzlager
{
}
