// Stand-in for ReactiveUI.Fody's [Reactive] (not served). It only marks a property; the weaving it
// stands for is done by PropertyChanged.Fody in the app (see Zaltetor/FodyWeavers.xml).
namespace ReactiveUI.Fody.Helpers;

[AttributeUsage(AttributeTargets.Property)]
public sealed class ReactiveAttribute : Attribute;
