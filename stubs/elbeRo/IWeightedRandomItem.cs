// Stand-in for the maker's framework (elbeRo): the weight of an entry of a WeightedRandomList.
namespace elbeRo
{
	/// <summary>An entry of a <see cref="WeightedRandomList{T}"/>: its chance is its weight over the sum of all weights.</summary>
	public interface IWeightedRandomItem
	{
		float Weight { get; }
	}
}
