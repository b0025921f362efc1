//支付方式
public enum EN_PAYMENT
{
    SMS_ADD,
    SMS_MINUS,
    EXCEED,
}

//支付结果
public enum EN_PAYSTATE
{
    /// <summary>
    /// PAYSTATE_SUCCEED is 0, the default value of an unset EN_PAYSTATE.
    /// </summary>
    PAYSTATE_SUCCEED,
    PAYSTATE_FAIL,
}
