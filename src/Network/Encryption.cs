/// <summary>
/// The byte encoding of ServerAdress.DataEncrypt/DataDecode. Each byte is XORed with a key byte and
/// with the previous ciphered byte; Encrypt appends one checksum byte (the low byte of the sum of
/// the plain bytes) after the ciphered ones, which DataDecode drops before Decrypt.
/// </summary>
public class Encryption
{
    private byte[] m_key = System.Text.Encoding.ASCII.GetBytes("bj#xlfps");
    private const byte SEED = 0x5A;

    public byte[] Encrypt(byte[] _data)
    {
        byte[] _ret = new byte[_data.Length + 1];
        byte _prev = SEED;
        int _sum = 0;
        for (int i = 0; i < _data.Length; i++)
        {
            _ret[i] = (byte)(_data[i] ^ m_key[i % m_key.Length] ^ _prev);
            _prev = _ret[i];
            _sum += _data[i];
        }
        _ret[_data.Length] = (byte)_sum;
        return _ret;
    }

    /// <summary>
    /// Takes the ciphered bytes without the checksum byte.
    /// </summary>
    public byte[] Decrypt(byte[] _data)
    {
        byte[] _ret = new byte[_data.Length];
        byte _prev = SEED;
        for (int i = 0; i < _data.Length; i++)
        {
            _ret[i] = (byte)(_data[i] ^ m_key[i % m_key.Length] ^ _prev);
            _prev = _data[i];
        }
        return _ret;
    }
}
