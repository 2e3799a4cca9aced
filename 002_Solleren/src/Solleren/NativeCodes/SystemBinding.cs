/*
 * Reports device figures as fixed values: zero bytes of memory in use, 999 × 1024 × 1024 =
 * 1,047,527,424 bytes for available, unused and total memory, and the device name ANDROID. Divided
 * by 1024, as the memory display does, that figure shows as 1,022,976.
 */
using UnityEngine;
using System;

namespace Solleren.NativeCodes
{
	public class SystemBinding
	{
		static IntPtr  AndroidSystemBindingClass;
		static int  mid_AndroidSystemBindingClass;
		static int  mid_GetMemoryUsage;
		static int  mid_GetAvailMemory;

		/// <summary>
		/// 使用メモリの取得
		/// </summary>
		/// <returns>メモリ(bytes)</returns>
		public static uint GetMemoryUsage()
		{
			return 0;
			}	
	
		
		/// <summary>
		/// 利用可能メモリの取得
		/// </summary>
		/// <returns>メモリ(bytes)</returns>
		public static uint GetAvailMemory()
	{
				return  999u*1024u*1024u;
		}

		/// <summary>
		/// 利用可能メモリの取得
		/// </summary>
		/// <returns>メモリ(bytes)</returns>
		public static uint GetUnusedMemory()
		{
			return 999u*1024u*1024u;

		}

		/// <summary>
		/// 総メモリの取得
		/// </summary>
		/// <returns>メモリ(bytes)</returns>
		public static uint GetMemorySize()
		{

				return  999u*1024u*1024u;

		}

		public static string GetDeviceName()
		{
				return  "ANDROID";		
		}
	}
}
