using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Resources;
using System.Drawing;
using System.Globalization;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
internal sealed class ImageResources
{
	private static ResourceManager resourceManager;
	private static CultureInfo resourceCulture;

	internal ImageResources()
	{
	}

	internal static ResourceManager GetResourceManager()
	{
		if (object.ReferenceEquals(resourceManager, null))
		{
			resourceManager = new ResourceManager(ResourceStrings.ResolveString(-1914693423), typeof(ImageResources).Assembly);
		}
		return resourceManager;
	}

	internal static CultureInfo GetCulture()
	{
		return resourceCulture;
	}

	internal static void SetCulture(CultureInfo value)
	{
		resourceCulture = value;
	}

	internal static Bitmap LoadBitmap01()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693444), resourceCulture);
	}

	internal static Bitmap LoadBitmap02()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693481), resourceCulture);
	}

	internal static Icon LoadIcon01()
	{
		return (Icon)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693263), resourceCulture);
	}

	internal static Bitmap LoadBitmap03()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693272), resourceCulture);
	}

	internal static Bitmap LoadBitmap04()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693312), resourceCulture);
	}

	internal static Icon LoadIcon02()
	{
		return (Icon)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693324), resourceCulture);
	}

	internal static Bitmap LoadBitmap05()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693332), resourceCulture);
	}

	internal static Bitmap LoadBitmap06()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693367), resourceCulture);
	}

	internal static Bitmap LoadBitmap07()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693122), resourceCulture);
	}

	internal static Icon LoadIcon03()
	{
		return (Icon)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693160), resourceCulture);
	}

	internal static Bitmap LoadBitmap08()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693200), resourceCulture);
	}

	internal static Bitmap LoadBitmap09()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693212), resourceCulture);
	}

	internal static Bitmap LoadBitmap10()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693219), resourceCulture);
	}

	internal static Bitmap LoadBitmap11()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691979), resourceCulture);
	}

	internal static Icon LoadIcon04()
	{
		return (Icon)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691989), resourceCulture);
	}

	internal static Bitmap LoadBitmap12()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914692030), resourceCulture);
	}

	internal static Bitmap LoadBitmap13()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914692040), resourceCulture);
	}

	internal static Bitmap LoadBitmap14()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914692079), resourceCulture);
	}

	internal static Bitmap LoadBitmap15()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914692091), resourceCulture);
	}

	internal static Bitmap LoadBitmap16()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691871), resourceCulture);
	}

	internal static Bitmap LoadBitmap17()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691878), resourceCulture);
	}

	internal static Bitmap LoadBitmap18()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691916), resourceCulture);
	}

	internal static Bitmap LoadBitmap19()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691922), resourceCulture);
	}

	internal static Bitmap LoadBitmap20()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691966), resourceCulture);
	}

	internal static Bitmap LoadBitmap21()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691722), resourceCulture);
	}

	internal static Bitmap LoadBitmap22()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691731), resourceCulture);
	}

	internal static Bitmap LoadBitmap23()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691775), resourceCulture);
	}

	internal static Bitmap LoadBitmap24()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691783), resourceCulture);
	}

	internal static Bitmap LoadBitmap25()
	{
		return (Bitmap)GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691795), resourceCulture);
	}
}
