    /// <summary>
    /// Kinds of input field, numbered 0 to 7 in declaration order.
    /// </summary>
    public enum InputType
    {
        UserNameField,
        PasswordField,
        EmailField,
        PhoneField,
        ZipCode,
        DOBField,
        UserName_EmailField,
        CouponField
    }
