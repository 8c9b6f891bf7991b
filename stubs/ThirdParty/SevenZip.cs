// Stands in for the LZMA SDK's CoderPropID (SevenZip namespace) on this machine: the ids of the
// coder settings passed to ISetCoderProperties.SetCoderProperties.
namespace SevenZip
{
	public enum CoderPropID
	{
		DefaultProp = 0,
		DictionarySize,     // dictionary size in bytes
		UsedMemorySize,     // memory the coder may use
		Order,              // model order (PPM)
		BlockSize,          // block size in bytes
		PosStateBits,       // LZMA pb: low bits of the position
		LitContextBits,     // LZMA lc: high bits of the previous byte
		LitPosBits,         // LZMA lp: low bits of the position for literals
		NumFastBytes,       // word size of the match finder
		MatchFinder,        // match finder name, e.g. "BT4"
		MatchFinderCycles,  // match finder search cycles
		NumPasses,          // number of passes
		Algorithm,          // compression mode
		NumThreads,         // number of threads
		EndMarker,          // write an end marker
	}
}
