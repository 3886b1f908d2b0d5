/*
 * Checks that CircularQueue keeps first-in first-out order across repeated wraps and refuses a put
 * when full. Also checks that the Encryption helpers round-trip, reject tampering and compute MD5
 * digests.
 */
using System.Text;
using Utils;
using Xunit;

public class UtilsTests
{
    [Fact]
    public void CircularQueueKeepsOrderAcrossTheWrapAndRefusesWhenFull()
    {
        var queue = new CircularQueue<int>(3);   // rounded up to 4
        Assert.True(queue.IsEmpty());
        // Get on an empty queue returns 0 rather than throwing.
        Assert.Equal(0, queue.Get());
        // Three fill-and-drain rounds of four items move the read and write positions around the
        // four slots repeatedly, so order is checked across the wrap.
        for (int round = 0; round < 3; round++)
        {
            for (int i = 0; i < 4; i++)
                Assert.True(queue.Put(round * 10 + i));
            Assert.True(queue.IsFull());
            Assert.False(queue.Put(99));
            Assert.Equal(4u, queue.Count());
            for (int i = 0; i < 4; i++)
                Assert.Equal(round * 10 + i, queue.Get());
            Assert.True(queue.IsEmpty());
        }
    }

    [Fact]
    public void EncryptionRoundTripsAndHashes()
    {
        byte[] data = Encoding.UTF8.GetBytes("kart 42");
        byte[] sealedText = Encryption.Encrypt("kart 42");
        Assert.Equal("kart 42", Encryption.Decrypt(sealedText));
        // Flipping one bit at offset 40 must make Decrypt return null instead of text; the
        // ciphertext must therefore be longer than 40 bytes.
        sealedText[40] ^= 1;
        Assert.Null(Encryption.Decrypt(sealedText));

        byte[] cipher = Encryption.Encrypt_test(data, "k3y-t3st");
        Assert.NotEqual(data, cipher);
        Assert.Equal(data, Encryption.Decrypt_test(cipher, "k3y-t3st"));

        // These are the known MD5 digests of empty input and of "abc", expected as uppercase hex.
        Assert.Equal("D41D8CD98F00B204E9800998ECF8427E", Encryption.GetMD5OfFile(new byte[0]));
        Assert.Equal("900150983CD24FB0D6963F7D28E17F72", Encryption.GetMD5OfFile(Encoding.ASCII.GetBytes("abc")));
    }
}
