/*
 * Computes the standard reflected CRC-32 (polynomial 0xEDB88320, as used by ZIP) with a 256-entry
 * table built once in the static constructor.
 */
namespace Atom
{
	public static class CRC32
	{  
	    private static readonly uint CRC_MASK = 0xFFFFFFFF;
		private static readonly uint CRC32_POLYNOMIAL = 0xEDB88320;
		private static readonly uint[] lookup;
		static CRC32()
		{
			lookup = new uint[256];
			for (uint i = 0; i < 256; i++)
			{
				uint tmp = i;
				for (var j = 0; j < 8; ++j)
				{
					if ((tmp & 1) == 1)
					{
						tmp >>= 1;
						tmp ^= CRC32_POLYNOMIAL;
					}
					else tmp >>= 1;
				}

				lookup[i] = tmp;
			}
		}
		public static uint Compute(byte[] bytes)
		{
			var crc32 = CRC_MASK;
			foreach(byte value in bytes)
				crc32 = ((crc32 >> 8) & 0x00FFFFFF) ^ lookup[(crc32 ^ value) & 0xFF];
			// Final inversion; an empty array gives 0xFFFFFFFF ^ 0xFFFFFFFF = 0.
			return crc32 ^ CRC_MASK;
		}
	}
}
