// Stand-in for the maker's framework (elbeRo): ISingleton, the marker of classes with one instance.
/// <summary>Marks a class of which one instance exists. It has no members.</summary>
public interface ISingleton
{
}
