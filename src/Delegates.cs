/// <summary>
/// Declares callback shapes: store-event handlers in two families, generic void handlers taking
/// zero to three arguments, and matching bool-returning loop handlers. Nothing here is stored or
/// invoked.
/// </summary>
public delegate void HProductsLoadedEventHandler();
public delegate void HRestoreCompletedEventHandler();
public delegate void HRestoreFailedEventHandler(string errorMessage);
public delegate void HTransactionCancelledEventHandler(string productIdentifier);
public delegate void HTransactionFailedEventHandler(string errorMessage);
public delegate void HTransactionPurchasedEventHandler(string identifier);
public delegate void HTransactionRestoredEventHandler(string productIdentifier);

public delegate void Handler();
public delegate void Handler<T1>(T1 param1);
public delegate void Handler<T1, T2>(T1 param1, T2 param2);
public delegate void Handler<T1, T2, T3>(T1 param1, T2 param2, T3 param3);

/// <summary>
/// When several methods are combined into one LoopHandler, invoking it runs them all but returns
/// only the last method's bool.
/// </summary>
public delegate bool LoopHandler();
public delegate bool LoopHandler<T1>(T1 param1);
public delegate bool LoopHandler<T1, T2>(T1 param1, T2 param2);
public delegate bool LoopHandler<T1, T2, T3>(T1 param1, T2 param2, T3 param3);

/// <summary>
/// Unlike the H-prefixed family, this family passes the loaded products. Its
/// TransactionFailedEventHandler also passes the product identifier before the error message.
/// </summary>
public delegate void ProductsLoadedEventHandler(StoreKitProduct[] products);
public delegate void RestoreCompletedEventHandler();
public delegate void RestoreFailedEventHandler(string errorMessage);
public delegate void TransactionCancelledEventHandler(string productIdentifier);
public delegate void TransactionFailedEventHandler(string productIdentifier, string errorMessage);
public delegate void TransactionPurchasedEventHandler(string productIdentifier);
public delegate void TransactionRestoredEventHandler(string productIdentifier);
