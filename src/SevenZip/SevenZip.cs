namespace SevenZip
{
	/// <summary>
	/// Progress sizes are in bytes; -1 means the size is not known.
	/// </summary>
	public interface ICodeProgress
	{
		/// <summary>
		/// Callback progress.
		/// </summary>
		/// <param name="inSize">
		/// input size. -1 if unknown.
		/// </param>
		/// <param name="outSize">
		/// output size. -1 if unknown.
		/// </param>
		void SetProgress(System.Int64 inSize, System.Int64 outSize);
	};

	public interface ISetCoderProperties
	{
		/// <summary>
		/// Each property ID is paired with the object at the same index.
		/// </summary>
		void SetCoderProperties(CoderPropID[] propIDs, object[] properties);
	}

	public interface IWriteCoderProperties
	{
		void WriteCoderProperties(System.IO.Stream outStream);
	}

	public interface ISetDecoderProperties
	{
		/// <summary>
		/// Takes the encoded coder property bytes read from a stream header.
		/// </summary>
		void SetDecoderProperties(byte[] properties);
	}

	namespace CommandLineParser
	{
		/// <summary>
		/// How the command-line parser reads what follows a switch.
		/// </summary>
		public enum SwitchType
		{
			Simple,
			PostMinus,
			LimitedPostString,
			UnLimitedPostString,
			PostChar
		} ;
	}
}
