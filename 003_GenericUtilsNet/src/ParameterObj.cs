namespace GenericUtilsNet
{
  /// <summary>
  /// One setting definition of <see cref="ParameterDefinitions"/>: the key it is stored under, what
  /// it is for, and the value it has when nothing is stored.
  /// </summary>
  public class ParameterObj
  {
    public ParameterObj(string name, string description, object @default)
    {
      Name = name;
      Description = description;
      Default = @default;
    }

    public string Name { get; }

    public string Description { get; }

    public object Default { get; }

    public override string ToString() => Name;
  }
}
