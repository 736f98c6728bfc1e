<%@ Page Language="C#" Inherits="LightSwitchApplication._Default" %>
<!DOCTYPE html>
<html>
<head><title>schedule</title></head>
<body></body>
</html>
