public enum TypeItemRotate
{
    moneyRotate,
    bullet
}
