// The site's own functions that the booking pages call (their callers in the first commit name no file that holds them).

// Checks each field of the page's forms as it loses focus, so its message shows before the form is sent
// (the meet & greet travellers page calls it once the page is ready).
function setValidationOnBlur() {
    $("form :input").not(":button, :submit, :reset, :hidden").blur(function () {
        $(this).valid();
    });
}

// After a form's .valid() has refused it: each refused field of the part of the page that container names
// ('' for the whole page) gets its message as its tool tip.
function setErrorToolTip(container) {
    $(container + " form").each(function () {
        var validator = $(this).data("validator");
        if (validator) {
            $.each(validator.errorList, function (i, error) {
                $(error.element).attr("title", error.message);
            });
        }
    });
}
