/*
 * Writes an ArrayList of strings to a file as lines and reads a file back into an ArrayList of
 * lines, joining folder and name with a double slash.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public static class FileControll {
	
	//创建文件, 如果有重名的文件则直接覆盖
	public static void CreatFile(string path, string name, bool append, ArrayList infos){
		// With append false, an existing file is overwritten; a null list still creates or
		// truncates the file.
		StreamWriter sw = new StreamWriter(path+"//"+name, append);
		if(infos != null)
		{
			foreach(string a in infos){
				sw.WriteLine(a);
			}
		}
		sw.Close();
		sw.Dispose();
	}
	//读取文件.读取同一路径下文件名为path的文件, 文件中的内容都在num中. path="c:\\test.txt"
	public static ArrayList LoadFile(string path, string name) 
	{ 
		try 
		{ 
			using (StreamReader sr = new StreamReader(path+"//"+name)) 
			{ 
				ArrayList num = new ArrayList();
				string line; 
				while ((line = sr.ReadLine()) != null) 
				{ 
					num.Add(line); 
				} 
				return num;
			} 
		} 
		catch (System.Exception e) 
		{ 
			// Any read failure, such as a missing file, is logged and returns null, so callers
			// must check for null.
			Debug.Log("文件未能读取" + e.Message); 
			return null; 
		} 
	} 
}
