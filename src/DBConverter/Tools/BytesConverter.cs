/*
 * Prints a byte count in GB, MB, KB or B, choosing a larger unit only when both the gap between
 * two counts and the printed count itself are large enough.
 */
namespace DBConverter.Tools
{
    public class BytesConverter
    {
        private const ulong OneGbyte = 1073741824;
        private const ulong OneMbyte = 1048576;
        private const ulong OneKbyte = 1024;
        /// <summary>
        /// A unit is used only when the printed value exceeds 16 of that unit.
        /// </summary>
        private const ulong Border = 16;

        private ulong m_FirstValue;
        private ulong m_SecondValue;
        private ulong m_Difference;

        /// <summary>
        /// Stores the absolute difference by subtracting the smaller from the larger, so the
        /// unsigned result can't wrap.
        /// </summary>
        public BytesConverter(ulong first, ulong second)
        {
            m_FirstValue = first;
            m_SecondValue = second;
            if (m_FirstValue > m_SecondValue)
            {
                m_Difference = m_FirstValue - m_SecondValue;
            }
            else
            {
                m_Difference = m_SecondValue - m_FirstValue;
            }
        }

        /// <summary>
        /// bFirstValue picks which count to print; the shifts divide by 2^30, 2^20 or 2^10 rounding
        /// down, so 10 GB against 0 fails the GB test and prints "10240 MB".
        /// </summary>
        public string PrintValue(bool bFirstValue)
        {
            if (m_Difference >= OneGbyte && (bFirstValue ? m_FirstValue > Border * OneGbyte : m_SecondValue > Border * OneGbyte))
            {
                return ((bFirstValue) ? m_FirstValue >> 30 : m_SecondValue >> 30).ToString() + " GB";
            }
            else if (m_Difference >= OneMbyte && (bFirstValue ? m_FirstValue > Border * OneMbyte : m_SecondValue > Border * OneMbyte))
            {
                return ((bFirstValue) ? m_FirstValue >> 20 : m_SecondValue >> 20).ToString() + " MB";
            }
            else if (m_Difference >= OneKbyte && (bFirstValue ? m_FirstValue > Border * OneKbyte : m_SecondValue > Border * OneKbyte))
            {
                return ((bFirstValue) ? m_FirstValue >> 10 : m_SecondValue >> 10).ToString() + " KB";
            }
            else return ((bFirstValue) ? m_FirstValue : m_SecondValue).ToString() + " B";
        }
    }
}
