// Stands in for the LZMA SDK's CoderPropID (SevenZip namespace) on this machine: the type of the ids
// of the coder settings passed to ISetCoderProperties.SetCoderProperties (no id is read, so it is empty).
namespace SevenZip
{
	public enum CoderPropID { }
}
