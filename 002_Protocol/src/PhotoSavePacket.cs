/*
 * Uploads a photo as a short length followed by its bytes, and reads back an int success flag and
 * a long photo id. Use the constructor that takes a photo before WriteTo, because WriteTo reads
 * Photo.Length.
 */
using System.IO;

    public class PhotoSavePacket : RushPacket
    {
        public byte[] Photo;
        public int IsSuccess;
        public int length;
        public long photoid;

        public PhotoSavePacket()
        {

        }

        public PhotoSavePacket(int isSuccess, byte[] photo)
        {
            IsSuccess = isSuccess;
            Photo = photo;
        }

        public override void ReadFrom(BinaryReader reader)
        {
            // The reply has no length field: it is the int flag and then the long id.
            IsSuccess = reader.ReadInt32();
            photoid = reader.ReadInt64();
            WriteLogToFile.Instance.ReceiveMessage(this);
        }

        public override string ToString()
        {
            return string.Format("<PhotoSavePacket>", new object[]
        {

        });
        }

        public override void WriteTo(BinaryWriter writer)
        {
            base.WriteTo(writer);
            writer.Write((short)Photo.Length);

            writer.Write(Photo, 0, Photo.Length);

            WriteLogToFile.Instance.SendMessage(this);
        }
    }
