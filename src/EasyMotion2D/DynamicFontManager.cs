/*
 * Keeps one shared DynamicFontWrapper per Unity Font, keyed by the font's instance ID. Wrappers
 * are held only through weak references, so one can be collected once no renderer refers to it.
 * GetFont returns the live wrapper for a font or builds and registers a new one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EasyMotion2D
{
	internal class DynamicFontManager
	{

		private Dictionary<int, WeakReference> allFonts = new Dictionary<int, WeakReference>();

		private static DynamicFontManager _instance = null;
		public static DynamicFontManager instance { 
			get {
				if (_instance == null)
				{
					_instance = new DynamicFontManager();
				}
				return _instance;
			}
		}

		public DynamicFontManager()
		{

		}

		/// <summary>
		/// A null font maps to key 0; any other font maps to its instance ID.
		/// </summary>
		public static int CalcKey(Font font)
		{
			if(font == null)
			{
				return 0;
			}
			return font.GetInstanceID();
		}

		public DynamicFontWrapper GetFont(Font font)
		{
			WeakReference wr = null;
			int key = CalcKey(font);
			if (!allFonts.TryGetValue(key, out wr))
			{
				DynamicFontWrapper wrap = new DynamicFontWrapper(font); 
				allFonts.Add(key, new WeakReference(wrap));
				return wrap;
			}

			// The wrapper for this key was collected, so the stale entry is replaced by a new
			// wrapper for the same font.
			if(wr!=null && wr.Target == null)
			{
				allFonts.Remove(key);
				DynamicFontWrapper wrap = new DynamicFontWrapper(font);
				allFonts.Add(key, new WeakReference(wrap));
				return wrap;
			}
			return wr.Target as DynamicFontWrapper;

		}
	}
}
