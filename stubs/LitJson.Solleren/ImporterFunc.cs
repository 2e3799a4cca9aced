// Stands in for LitJson.Solleren.ImporterFunc<,> of the maker's LitJson fork.
// It replaces the fork's delegate; JsonMapper.RegisterImporter hands it on to the LitJson 0.19.0 package.
namespace LitJson.Solleren
{
	public delegate TValue ImporterFunc<TJson, TValue>(TJson input);
}
