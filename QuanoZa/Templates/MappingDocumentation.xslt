<?xml version="1.0" encoding="utf-8"?>
<!--
  Mapping documentation (XSL-FO). Input: root with page (paper, margins, font), mapping (memberid,
  language; an object element per object holding the member: id, name, text, value), footer
  (field1..field5, "###" is the page number) and, when the mapping has COM variable assignments,
  assignments (an object element per data point: set, group, variable; its text is
  "object id member").
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>

  <xsl:variable name="page" select="/root/page"/>
  <xsl:variable name="assignments" select="/root/assignments/object"/>

  <xsl:template match="/">
    <fo:root font-family="{$page/font/family}" font-size="{$page/font/size}" color="rgb({$page/font/red},{$page/font/green},{$page/font/blue})">
      <fo:layout-master-set>
        <fo:simple-page-master master-name="page" page-width="{$page/type/width}" page-height="{$page/type/height}"
            margin-left="{$page/margin/left}" margin-top="{$page/margin/top}" margin-right="{$page/margin/right}" margin-bottom="{$page/margin/bottom}">
          <fo:region-body margin-bottom="4em"/>
          <fo:region-after extent="3em"/>
        </fo:simple-page-master>
      </fo:layout-master-set>
      <fo:page-sequence master-reference="page">
        <fo:static-content flow-name="xsl-region-after">
          <xsl:apply-templates select="/root/footer"/>
        </fo:static-content>
        <fo:flow flow-name="xsl-region-body">
          <fo:block font-weight="bold" text-align="center" space-after="1em">
            <xsl:text>Mapping of member 0x</xsl:text>
            <xsl:value-of select="/root/mapping/@memberid"/>
          </fo:block>
          <fo:table border="0.5pt solid black">
            <fo:table-column column-width="proportional-column-width(3)"/>
            <fo:table-column column-width="proportional-column-width(4)"/>
            <fo:table-column column-width="proportional-column-width(4)"/>
            <fo:table-column column-width="proportional-column-width(4)"/>
            <xsl:if test="$assignments">
              <fo:table-column column-width="proportional-column-width(4)"/>
            </xsl:if>
            <fo:table-header background-color="#D3D3D3" font-weight="bold">
              <fo:table-row>
                <fo:table-cell border="0.5pt solid black"><fo:block>Object</fo:block></fo:table-cell>
                <fo:table-cell border="0.5pt solid black"><fo:block>Name</fo:block></fo:table-cell>
                <fo:table-cell border="0.5pt solid black"><fo:block>Text</fo:block></fo:table-cell>
                <fo:table-cell border="0.5pt solid black"><fo:block>Value</fo:block></fo:table-cell>
                <xsl:if test="$assignments">
                  <fo:table-cell border="0.5pt solid black"><fo:block>COM variable</fo:block></fo:table-cell>
                </xsl:if>
              </fo:table-row>
            </fo:table-header>
            <fo:table-body>
              <xsl:apply-templates select="/root/mapping/object"/>
              <xsl:if test="not(/root/mapping/object)">
                <fo:table-row>
                  <fo:table-cell border="0.5pt solid black"><fo:block>-</fo:block></fo:table-cell>
                </fo:table-row>
              </xsl:if>
            </fo:table-body>
          </fo:table>
        </fo:flow>
      </fo:page-sequence>
    </fo:root>
  </xsl:template>

  <xsl:template match="object">
    <xsl:variable name="id" select="@id"/>
    <fo:table-row>
      <fo:table-cell border="0.5pt solid black"><fo:block><xsl:value-of select="@id"/></fo:block></fo:table-cell>
      <fo:table-cell border="0.5pt solid black"><fo:block><xsl:value-of select="@name"/></fo:block></fo:table-cell>
      <fo:table-cell border="0.5pt solid black"><fo:block><xsl:value-of select="@text"/></fo:block></fo:table-cell>
      <fo:table-cell border="0.5pt solid black"><fo:block><xsl:value-of select="@value"/></fo:block></fo:table-cell>
      <xsl:if test="$assignments">
        <fo:table-cell border="0.5pt solid black">
          <xsl:for-each select="$assignments[starts-with(normalize-space(.), concat($id, ' '))]">
            <fo:block><xsl:value-of select="concat(@set, '/', @group, '/', @variable)"/></fo:block>
          </xsl:for-each>
          <fo:block/>
        </fo:table-cell>
      </xsl:if>
    </fo:table-row>
  </xsl:template>

  <xsl:template match="footer">
    <fo:block border-top="0.5pt solid black" text-align-last="justify">
      <xsl:call-template name="field"><xsl:with-param name="text" select="field1"/></xsl:call-template>
      <fo:leader/>
      <xsl:call-template name="field"><xsl:with-param name="text" select="field2"/></xsl:call-template>
    </fo:block>
    <fo:block text-align-last="justify">
      <xsl:call-template name="field"><xsl:with-param name="text" select="field3"/></xsl:call-template>
      <fo:leader/>
      <xsl:call-template name="field"><xsl:with-param name="text" select="field4"/></xsl:call-template>
      <fo:leader/>
      <xsl:call-template name="field"><xsl:with-param name="text" select="field5"/></xsl:call-template>
    </fo:block>
  </xsl:template>

  <!-- A footer text; "###" stands for the page number. -->
  <xsl:template name="field">
    <xsl:param name="text"/>
    <xsl:choose>
      <xsl:when test="contains($text, '###')">
        <xsl:value-of select="substring-before($text, '###')"/>
        <fo:page-number/>
        <xsl:value-of select="substring-after($text, '###')"/>
      </xsl:when>
      <xsl:otherwise><xsl:value-of select="$text"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
