using System.Linq.Expressions;
using ReactiveUI;

namespace Zaltetor;

public static class ReactiveExt
{
    /// <summary>
    /// The property's value, now and as it changes.
    /// </summary>
    public static IObservable<TRet> WhenAny<TSender, TRet>(this TSender sender, Expression<Func<TSender, TRet>> property)
        => sender.WhenAnyValue(property);
}
