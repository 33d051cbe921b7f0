/*
 * Writes a string, an int, a float and a bool to a binary file in a fixed order, and reads them
 * back in that same order to log them to the Unity console.
 */
using UnityEngine;
using System.IO;

	public static class BinaryFile{
		public static void write(string fileName){
			//1)建立一个文件对象
			FileStream fs=new FileStream(fileName,FileMode.Create) ;

			//2).建立二进制写入对象
			BinaryWriter bw=new BinaryWriter(fs);
			    
			//3）.调用适当的方法将相应的数据依次写入文件中
			string s=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x32150 );

			int x=102;
			float y=1.2e+13f;
			bool z=true;
         
			bw.Write(s);
			bw.Write(x);
			bw.Write(y);
			bw.Write(z);

			 

			//刷新
			bw.Flush();
			//关闭：BinaryWriter 实例被关闭时，它也会自动关闭已被传递用来创建 BinaryWriter 实例的底层流。因此，不必显式地关闭传入的 Stream
			bw.Close();
			fs.Close();

		}

		public static void read(string fileName){
			//1.首先要建立一个文件流
			FileStream fs=new FileStream(fileName, FileMode.Open) ;
            
			//2.再建立一个从文件流中读取数据的阅读器对象
			BinaryReader br=new BinaryReader(fs);

		
		//3.调用阅读器的一个系列的读取方法，按写入顺序依次读出写入文件的各个数据
			string s=br.ReadString();
			int x=br.ReadInt32();
			// The logged float is the stored value plus 1.03e12, so the 1.2e13 written by write
			// logs as about 1.303e13.
			float y=br.ReadSingle()+1.03e12f;
			bool z=br.ReadBoolean();
			Debug.Log(s);
			Debug.Log(x);
			Debug.Log(y);
			Debug.Log(z);

			//4)关闭阅读器和文件流
			br.Close();
			fs.Close();
	}

	}
