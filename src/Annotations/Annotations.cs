/*
 * Declares marker attributes in the WowFontChanger.Annotations namespace; none of them holds
 * logic. Most only copy constructor arguments into get-only properties, or hold nothing at all,
 * and AttributeUsage limits where each may be placed. Several set AllowMultiple, so the same
 * attribute can be repeated on one target. ValueProviderAttribute and the four location-format
 * attributes carry a string, and BaseTypeRequiredAttribute carries a Type.
 */
using System;

// ReSharper disable once CheckNamespace
// ReSharper disable InconsistentNaming
namespace WowFontChanger.Annotations
{
	[AttributeUsage(AttributeTargets.Parameter)]
	public sealed class StructuredMessageTemplateAttribute : Attribute
	{
		public StructuredMessageTemplateAttribute()
		{
		}
	}

	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
	public sealed class NotNullAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true)]
	public sealed class ValueProviderAttribute : Attribute
	{
		/// <summary>
		/// Name is stored as passed; the [NotNull] mark on the parameter performs no check, so a
		/// null argument is kept.
		/// </summary>
		public ValueProviderAttribute([NotNull] string name)
		{
			Name = name;
		}

		[NotNull]
		public string Name { get; }
	}

	[AttributeUsage(AttributeTargets.Parameter)]
	public sealed class InvokerParameterNameAttribute : Attribute
	{
		public InvokerParameterNameAttribute()
		{
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class LocalizationRequiredAttribute : Attribute
	{
		/// <summary>
		/// Chains to the bool overload with true, so the bare form [LocalizationRequired] means
		/// Required is true.
		/// </summary>
		public LocalizationRequiredAttribute()
			: this(true)
		{
		}

		public LocalizationRequiredAttribute(bool required)
		{
			Required = required;
		}

		public bool Required { get; }
	}

	/// <summary>
	/// 标定接口或者类不应该用 == 进行比较
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
	public sealed class CannotApplyEqualityOperatorAttribute : Attribute
	{
		public CannotApplyEqualityOperatorAttribute()
		{
		}
	}

	/// <summary>
	/// The class is marked with its own attribute, with typeof(Attribute) as the base type;
	/// AllowMultiple lets it be applied more than once to one class.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	[BaseTypeRequired(typeof(Attribute))]
	public sealed class BaseTypeRequiredAttribute : Attribute
	{
		public BaseTypeRequiredAttribute([NotNull] Type baseType)
		{
			BaseType = baseType;
		}

		[NotNull]
		public Type BaseType { get; }
	}

	[AttributeUsage(AttributeTargets.Parameter)]
	public sealed class InstantHandleAttribute : Attribute
	{
		public InstantHandleAttribute()
		{
		}
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class PureAttribute : Attribute
	{
		public PureAttribute()
		{
		}
	}

	[AttributeUsage(AttributeTargets.Parameter)]
	public class RequireStaticDelegateAttribute : Attribute
	{
		/// <summary>
		/// This is the only settable property in the file, and it is set through named-argument
		/// syntax, e.g. [RequireStaticDelegate(IsError = true)], because no constructor takes it;
		/// unlike the others, this class is not sealed.
		/// </summary>
		public bool IsError { get; set; }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class SourceTemplateAttribute : Attribute
	{
		public SourceTemplateAttribute()
		{
		}
	}

	/// <summary>
	/// The four location-format attributes differ only in name; each may be repeated on an
	/// assembly, property or field and stores its format string unchanged.
	/// </summary>
	[AttributeUsage(
		AttributeTargets.Assembly | AttributeTargets.Property | AttributeTargets.Field,
		AllowMultiple = true)]
	public sealed class AspMvcAreaMasterLocationFormatAttribute : Attribute
	{
		public AspMvcAreaMasterLocationFormatAttribute([NotNull] string format)
		{
			Format = format;
		}

		[NotNull]
		public string Format { get; }
	}

	[AttributeUsage(
		AttributeTargets.Assembly | AttributeTargets.Property | AttributeTargets.Field,
		AllowMultiple = true)]
	public sealed class AspMvcAreaPartialViewLocationFormatAttribute : Attribute
	{
		public AspMvcAreaPartialViewLocationFormatAttribute([NotNull] string format)
		{
			Format = format;
		}

		[NotNull]
		public string Format { get; }
	}

	[AttributeUsage(
		AttributeTargets.Assembly | AttributeTargets.Property | AttributeTargets.Field,
		AllowMultiple = true)]
	public sealed class AspMvcAreaViewLocationFormatAttribute : Attribute
	{
		public AspMvcAreaViewLocationFormatAttribute([NotNull] string format)
		{
			Format = format;
		}

		[NotNull]
		public string Format { get; }
	}

	[AttributeUsage(
		AttributeTargets.Assembly | AttributeTargets.Property | AttributeTargets.Field,
		AllowMultiple = true)]
	public sealed class AspMvcMasterLocationFormatAttribute : Attribute
	{
		public AspMvcMasterLocationFormatAttribute([NotNull] string format)
		{
			Format = format;
		}

		[NotNull]
		public string Format { get; }
	}
}
