/*
 * Stores and duplicates the settings of a raw-image lab object. SubSave writes its file name,
 * sizes, scale flags, four colors and an optional PNG-encoded texture to a binary stream. SubLoad
 * reads them back in the identical order, and SubCopy takes them from another object of the same
 * type. Any field added to one of these methods must be added at the same position in the others,
 * or every later value is read from the wrong bytes.
 */
using UnityEngine;
using UnityEngine.UI;

using System.IO;

public class LabObject2DRawImage : LabObject {

    public  Texture2D texture2D;
    public  string    strFileName;  // 소스 파일 이름

    public  float     fWidth;       // W, H : 사용자 입력치
    public  float     fHeight;
    public  float     fWidth_now;   // 현재 텍스처 출력 사이즈
    public  float     fHeight_now;
    public  float     fWidth1;
    public  float     fHeight1;
    public  float     fWidth2;
    public  float     fHeight2;
    public  bool      isLockScale1;  // 1:1 비율
    public  bool      isLockScale2;  // 2:1 비율
    public  float     fSourceScale;

    public  Color     colRawImage1;  // RawImage Color
    public  Color     colBG1;
    public  Color     colRawImage2;  // RawImage Color
    public  Color     colBG2;

    /// <summary>
    /// The order of the writes here is the file format, and SubLoad must read exactly this
    /// sequence.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void SubSave(BinaryWriter bw)
    {
        byte[] arrData = null;

        bw.Write(strFileName);

        bw.Write(fWidth);
        bw.Write(fHeight);
        bw.Write(fWidth_now);
        bw.Write(fHeight_now);

        bw.Write(fWidth1);
        bw.Write(fHeight1);
        bw.Write(fWidth2);
        bw.Write(fHeight2);
        bw.Write(fSourceScale);
        bw.Write(isLockScale1);
        bw.Write(isLockScale2);

        Lab3D.SaveColor(bw, colRawImage1);
        Lab3D.SaveColor(bw, colBG1);
        Lab3D.SaveColor(bw, colRawImage2);
        Lab3D.SaveColor(bw, colBG2);

        // The boolean flag allows a missing texture to be stored. When a texture is present the
        // layout is flag, byte count, width, height, then the PNG bytes. For example, a 64x32
        // image that encodes to 900 bytes writes true, 900, 64, 32 and then 900 bytes.
        if (texture2D != null)
        {
            bw.Write(true);
            arrData = texture2D.EncodeToPNG();
            // The byte count is written first so SubLoad knows how many bytes to read back.
            bw.Write(arrData.Length);
            bw.Write(texture2D.width);
            bw.Write(texture2D.height);
            bw.Write(arrData);
        }
        else
        {
            bw.Write(false);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void SubLoad(BinaryReader br)
    {
        int nLen = 0, nWidth = 0, nHeight = 0;
        byte[] arrData = null;
        bool hasTexture = false;

        strFileName = br.ReadString();

        fWidth = br.ReadSingle();
        fHeight = br.ReadSingle();
        fWidth_now = br.ReadSingle();
        fHeight_now = br.ReadSingle();

        fWidth1 = br.ReadSingle();
        fHeight1 = br.ReadSingle();
        fWidth2 = br.ReadSingle();
        fHeight2 = br.ReadSingle();
        fSourceScale = br.ReadSingle();
        isLockScale1 = br.ReadBoolean();
        isLockScale2 = br.ReadBoolean();

        Lab3D.LoadColor(br, out colRawImage1);
        Lab3D.LoadColor(br, out colBG1);
        Lab3D.LoadColor(br, out colRawImage2);
        Lab3D.LoadColor(br, out colBG2);

        // When the flag is false, texture2D keeps whatever value it already had and is not
        // cleared.
        hasTexture = br.ReadBoolean();
        if (hasTexture)
        {
            nLen = br.ReadInt32();
            nWidth = br.ReadInt32();
            nHeight = br.ReadInt32();
            arrData = br.ReadBytes(nLen);
            // The stored width and height only size the new texture at first, because LoadImage
            // resizes it to the decoded PNG's dimensions.
            texture2D = new Texture2D(nWidth, nHeight);
            texture2D.LoadImage(arrData);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void SubCopy(LabObject from)
    {
        // from must be a LabObject2DRawImage, or the cast yields null and the next line throws.
        LabObject2DRawImage able = from as LabObject2DRawImage;

        // The texture is shared by reference, so pixel changes made through either object show in
        // both.
        this.texture2D = able.texture2D;
        this.strFileName = able.strFileName;

        this.fWidth = able.fWidth;
        this.fHeight = able.fHeight;
        this.fWidth_now = able.fWidth_now;
        this.fHeight_now = able.fHeight_now;

        this.fWidth1 = able.fWidth1;
        this.fHeight1 = able.fHeight1;
        this.fWidth2 = able.fWidth2;
        this.fHeight2 = able.fHeight2;
        this.isLockScale1 = able.isLockScale1;
        this.isLockScale2 = able.isLockScale2;
        this.fSourceScale = able.fSourceScale;

        Lab3D.CopyColor(out this.colRawImage1, able.colRawImage1);
        Lab3D.CopyColor(out this.colBG1, able.colBG1);
        Lab3D.CopyColor(out this.colRawImage2, able.colRawImage2);
        Lab3D.CopyColor(out this.colBG2, able.colBG2);
    }
};
