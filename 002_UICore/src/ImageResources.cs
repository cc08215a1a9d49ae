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
			ResourceManager manager = new ResourceManager(ResourceStrings.ResolveString(-1914693423), typeof(ImageResources).Assembly);
			resourceManager = manager;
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
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693444), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Bitmap LoadBitmap02()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693481), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Icon LoadIcon01()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693263), resourceCulture);
		return (Icon) obj2;
	}

	internal static Bitmap LoadBitmap03()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693272), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Bitmap LoadBitmap04()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693312), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Icon LoadIcon02()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693324), resourceCulture);
		return (Icon) obj2;
	}

	internal static Bitmap LoadBitmap05()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693332), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Bitmap LoadBitmap06()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693367), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Bitmap LoadBitmap07()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693122), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Icon LoadIcon03()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693160), resourceCulture);
		return (Icon) obj2;
	}

	internal static Bitmap LoadBitmap08()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693200), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Bitmap LoadBitmap09()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693212), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Bitmap LoadBitmap10()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914693219), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Bitmap LoadBitmap11()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691979), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Icon LoadIcon04()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691989), resourceCulture);
		return (Icon) obj2;
	}

	internal static Bitmap LoadBitmap12()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914692030), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Bitmap LoadBitmap13()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914692040), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Bitmap LoadBitmap14()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914692079), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Bitmap LoadBitmap15()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914692091), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Bitmap LoadBitmap16()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691871), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Bitmap LoadBitmap17()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691878), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Bitmap LoadBitmap18()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691916), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Bitmap LoadBitmap19()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691922), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Bitmap LoadBitmap20()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691966), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Bitmap LoadBitmap21()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691722), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Bitmap LoadBitmap22()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691731), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Bitmap LoadBitmap23()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691775), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Bitmap LoadBitmap24()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691783), resourceCulture);
		return (Bitmap) obj2;
	}

	internal static Bitmap LoadBitmap25()
	{
		object obj2 = GetResourceManager().GetObject(ResourceStrings.ResolveString(-1914691795), resourceCulture);
		return (Bitmap) obj2;
	}
}
