namespace FP
{
    /// <summary>
    /// One of two values: a Left or a Right (a result or the exception that stopped it).
    /// </summary>
    public sealed class Either<L, R>
    {
        public readonly bool isLeft;
        public readonly L left;
        public readonly R right;

        private Either(bool isLeft, L left, R right)
        {
            this.isLeft = isLeft;
            this.left = left;
            this.right = right;
        }

        public static Either<L, R> Left(L value)
        {
            return new Either<L, R>(true, value, default(R));
        }

        public static Either<L, R> Right(R value)
        {
            return new Either<L, R>(false, default(L), value);
        }
    }
}
